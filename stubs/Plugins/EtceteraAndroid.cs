// Stand-in for Prime31's EtceteraAndroid plug-in (the phone's camera and photo album), not rebuilt:
// the picture taken or chosen is the PNG the user put at persistentDataPath/<name>; without it the
// prompt is cancelled. Events raise synchronously.
using System;
using System.Buffers.Binary;
using System.IO;
using UnityEngine;

public static class EtceteraAndroidManager {
	public static event Action<string> photoChooserSucceededEvent, albumChooserSucceededEvent;
	public static event Action photoChooserCancelledEvent, albumChooserCancelledEvent;

	internal static void Answer (bool album, string name) {
		string p = Path.Combine(Application.persistentDataPath, name);
		Action<string> ok = album ? albumChooserSucceededEvent : photoChooserSucceededEvent;
		Action no = album ? albumChooserCancelledEvent : photoChooserCancelledEvent;
		if (File.Exists(p)) { if (ok != null) ok(p); return; }
		Debug.Log("EtceteraAndroid: no picture at " + p + ", cancelled");
		if (no != null) no();
	}
}

public static class EtceteraAndroid {
	public static void promptToTakePhoto (string name) { EtceteraAndroidManager.Answer(false, name); }

	public static void promptForPictureFromAlbum (string name) { EtceteraAndroidManager.Answer(true, name); }

	// width and height from the PNG header (IHDR)
	public static Vector2 getImageSizeAtPath (string path) {
		byte[] b = new byte[24];
		using (FileStream f = File.OpenRead(path)) f.ReadExactly(b);
		return new Vector2(BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(20)));
	}

	public static void scaleImageAtPath (string path, float scale) {}

	public static Texture2D textureFromFileAtPath (string path) {
		if (!File.Exists(path)) return null;
		Vector2 s = getImageSizeAtPath(path);
		Texture2D t = new Texture2D((int)s.x, (int)s.y);
		t.name = path;
		return t;
	}
}
