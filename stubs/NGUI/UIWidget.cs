// Stand-in for NGUI's widgets (UIWidget and its kinds UILabel, UISprite, UI2DSprite, UITexture):
// they keep the values the game sets; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    /// <summary>The alpha of color, kept within 0..1.</summary>
    public float alpha
    {
        get { return color.a; }
        set { color.a = Mathf.Clamp01(value); }
    }
}

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize = 16;
}

public class UISprite : UIWidget
{
    [SerializeField] private float mFillAmount = 1f;

    /// <summary>The filled part of the sprite, 0..1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UI2DSprite : UIWidget
{
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
