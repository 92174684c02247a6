/*
 * Turns drags on this NGUI widget into MoveX and MoveY. While a drag is in progress, these grow
 * every frame by the finger's offset from the point where the drag began.
 */
using UnityEngine;

public class TouchPadController : MonoBehaviour {
	
	void Start () {
		UIEventListener.Get(gameObject).onPress = Press;
		UIEventListener.Get(gameObject).onDrag = Move;
		UIEventListener.Get(gameObject).onDragStart = MoveStart;
		UIEventListener.Get(gameObject).onDragEnd = MoveEnd;
	}
	public bool isMoving;
	public float sensitive = 1;
	public float MoveX;
	public float MoveY;
	
	Vector2 baseTrans;
	Vector2 moveAmount;
	
	void Press(GameObject obj, bool isPressed)
	{
		isMoving = false;
	}
	
	void MoveStart(GameObject obj)
	{
		baseTrans = UICamera.currentTouch.pos;
	}
	
	void MoveEnd(GameObject obj)
	{
		isMoving = false;
	}
	
	void Move(GameObject obj, Vector2 moveVec){
		isMoving = true;
		moveAmount = UICamera.currentTouch.pos;
	}
	
	void Update () {
		if(isMoving){
			// For example, a finger 50 pixels right of the start point adds 0.5 per frame. The y
			// offset is divided by 10 instead of 100, so vertical drags change faster. The results
			// are clamped to ±180 and ±80.
			MoveX += (moveAmount.x - baseTrans.x) / 100;
			MoveY += (moveAmount.y - baseTrans.y) / 10;
			MoveX = Mathf.Clamp(MoveX, -180, 180);
			MoveY = Mathf.Clamp(MoveY, -80, 80);
		}
	}
}
