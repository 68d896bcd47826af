/*
 * Posts a 512 by 512 snapshot from cap_cam to Facebook: Activate shows the loader and asks for
 * publish permission. The reauthorization events, handled only while the component is enabled,
 * then either post the image or log the error, and both paths hide the loader.
 */
using UnityEngine;
using System.Collections;

using Prime31;


public class PkBtn_facebook : PkButton
{
    public PkLoading load;
    public UnityEngine.Camera cap_cam;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);

        load.SetActive(true);

        string[] a = { "publish_actions" };
        FacebookCombo.reauthorizeWithPublishPermissions( a, FacebookSessionDefaultAudience.Everyone);
    }



    /// <summary>
    /// Handlers are attached here and detached in OnDisable, so only an enabled button reacts to
    /// reauthorization results.
    /// </summary>
    void OnEnable()
    {
        FacebookManager.reauthorizationSucceededEvent += reauthorizationSucceededEvent;
        FacebookManager.reauthorizationFailedEvent += reauthorizationFailedEvent;
    }


    void OnDisable()
    {
        // Remove all the event handlers
        FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
        FacebookManager.reauthorizationFailedEvent -= reauthorizationFailedEvent;
    }

    void reauthorizationSucceededEvent()
    {
        // The image is captured when permission arrives; the loader is hidden only once the post
        // callback runs.
        Facebook.instance.postImage(
            TakeSnapShot(cap_cam), 
            null, 
            (s, obj)=>
            {      
                log.Push ("B: "+s);
                load.SetActive(false);
            }
        );

    }

    void reauthorizationFailedEvent(P31Error err)
    {
        log.Push (err.ToString());
        load.SetActive(false);
    }

    IEnumerator PostImage()
    {
        yield return 0;
        Facebook.instance.postImage(
            TakeSnapShot(cap_cam), 
            null, 
            (s, obj)=>
            {      
                log.Push ("B: "+s);
            }
        );
    }


    // byte[]
    public byte[] TakeSnapShot(UnityEngine.Camera captureCam)
    {

        // Reads a fixed 512 by 512 rect, so the camera's target texture must be at least that
        // size.
        int x = 512, y = 512;
        Texture2D cap_tex = new Texture2D(x, y, TextureFormat.RGB24, false);
        captureCam.Render();

        // ReadPixels copies from the active render texture, so it is pointed at the camera's
        // target and reset to null right after.
        RenderTexture.active = captureCam.targetTexture;
        cap_tex.ReadPixels(new Rect(0, 0, x, y), 0, 0);
        RenderTexture.active = null;
        byte[] bb = cap_tex.EncodeToPNG ();
        // Destroying the temporary texture frees it; only the PNG bytes are returned.
        Destroy(cap_tex);

        return bb;
    }
}
