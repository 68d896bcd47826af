/*
 * Pins an object to a screen corner, edge or centre. Each frame, the percentages from
 * UpdateAnchorPosition plus the offsets are turned into a world point at distance layer from the
 * camera.
 */
using UnityEngine;

public class PkAnchor : PkObject {
	public enum AnchorPostion {
		Top, TopLeft, TopRight,
		Mid, MidLeft, MidRight,
		Bot, BotLeft, BotRight
	}

	public AnchorPostion anchorPosition;
	public float offsetX;
	public float offsetY;
	public Camera camera;
	public int layer = 1;

	private float x;
	private float y;

	// Use this for initialization
	void Start () {
		if (!camera)
			camera = Camera.main;

		UpdateAnchorPosition();
	}
	
	// Update is called once per frame
	void Update () {

		// With TopRight, offsets of -5 and -5 and an 800 x 480 screen give pixel (760, 456). The z
		// value is the distance from the camera.
		trans.position = camera.ScreenToWorldPoint(new Vector3( (x + offsetX) /100f * Screen.width, (y + offsetY) /100f * Screen.height, layer ));
	}

	public void UpdateAnchorPosition () {
		// x and y are cached here, so changing anchorPosition at runtime needs another call to
		// this method.
		switch (anchorPosition) {
		case AnchorPostion.Top:
			x = 50;
			y = 100;
			break;
		case AnchorPostion.TopLeft:
			x = 0;
			y = 100;
			break;
		case AnchorPostion.TopRight:
			x = 100;
			y = 100;
			break;
		case AnchorPostion.Mid:
			x = 50;
			y = 50;
			break;
		case AnchorPostion.MidLeft:
			x = 0;
			y = 50;
			break;
		case AnchorPostion.MidRight:
			x = 100;
			y = 50;
			break;
		case AnchorPostion.Bot:
			x = 50;
			y = 0;
			break;
		case AnchorPostion.BotLeft:
			x = 0;
			y = 0;
			break;
		case AnchorPostion.BotRight:
			x = 100;
			y = 0;
			break;
		}
	}
}
