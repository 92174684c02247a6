using UnityEngine;

public class FadeOut : MonoBehaviour {

	// Use this for initialization
	private UISprite UISprite;
	void Start () {
		this.UISprite = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha falls by 1 per second, so a full sprite is gone in about one second, then the
		// object is destroyed.
		this.UISprite.alpha -= Time.deltaTime;
		if (UISprite.alpha <= 0f)
		{
			DestroyObject(gameObject);
		}
	}
}
