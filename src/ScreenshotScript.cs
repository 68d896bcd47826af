/*
 * Renders two cameras into a screen-sized render texture, reads the result into a texture and
 * saves it as a PNG under persistentDataPath. Take returns the path of the saved file.
 */
using System;
using System.IO;
using UnityEngine;

public class ScreenshotScript : MonoBehaviour
{
	public Camera camera0;
	public Camera camera1;
    public int w = 1000; // screenshot resolution width
    public int h = 1600; // screenshot resolution height

    /// <summary>
    /// Names use the current time to the second, so two shots taken in the same second share a name
    /// and the later write replaces the file.
    /// </summary>
    public static string ScreenShotName(int width, int height) {
        return string.Format("{0}/pk{1}.png", 
                             Application.persistentDataPath,
                             System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
    }

	public string Take() {
        // The inspector width and height are replaced by the screen size on each call.
        w = Screen.width;
        h = Screen.height;
		
		RenderTexture rt = new RenderTexture (w, h, 24);
		camera0.targetTexture = rt;
		Texture2D texture0 = new Texture2D (w, h, TextureFormat.RGB24, false);
		camera0.Render ();
		// ReadPixels reads from RenderTexture.active, so rt must be made active before reading.
		RenderTexture.active = rt;
		texture0.ReadPixels (new Rect (0, 0, w, h), 0, 0);
		
		camera0.targetTexture = null;
		camera1.targetTexture = rt;
		Texture2D texture1 = new Texture2D (w, h, TextureFormat.RGB24, false);
		camera1.Render ();
		// Reads into texture0 again after camera1 has drawn into the same rt, so the saved PNG
		// holds rt as camera1 left it.
		texture0.ReadPixels (new Rect (0, 0, w, h), 0, 0);
		camera1.targetTexture = null;
		RenderTexture.active = null;

        Destroy(rt);
		byte[] bytes = texture0.EncodeToPNG ();
		Destroy(texture0);
		Destroy(texture1);
		
        string filename = ScreenShotName(w, h);
        System.IO.File.WriteAllBytes(filename, bytes);
        Debug.Log(string.Format("Took screenshot to: {0}", filename));
		
	    return filename;
	}

}
