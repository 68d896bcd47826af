/*
 * A sticker that is either a palette button or a placed copy. In Button mode, activation asks the
 * control center to clone it, and the clone is initialized in Sticker mode. In Sticker mode, Down
 * and Up start and stop a drag unless the rotate/scale handle or another focused sticker is
 * dragging. Update moves the focused sticker with the pointer and hides the handle meanwhile. It
 * also arms deletion when the sticker is near the bin, and Up then carries the deletion out.
 */
using UnityEngine;
using PathologicalGames;
public class PkStickerItem : PkButton {

    public enum Mode
    {
        Button, Sticker
    }

    public PkStickerControlCenter controlCenter { get; protected set; }
    public bool dragging { get; protected set; }
    public MeshRenderer mesh { get; protected set; }
    public GameObject bin;
    public Vector2 meshSize;
    public float zIndex;
    public Mode mode { get; protected set; }
    protected Vector2 offset;
    protected bool startDragging;
    /// <summary>
    /// Updated on every drag frame from the bin distance and read on release to decide whether to
    /// delete.
    /// </summary>
    private bool release_die;


    public void Init(PkStickerControlCenter controlCenter, Mode mode)
    {
	bin.animation.CrossFade("bin_open", 0.5f);
        this.mode = mode;
        this.controlCenter = controlCenter;
        mesh = GetComponent<MeshRenderer>();
        if (mesh != null)
        {
            meshSize = new Vector2(mesh.bounds.size.x, mesh.bounds.size.y);
        }
        dragging = false;
    }

    public override void Up()
    {
        if (controlCenter == null)
            return;
        if (mode == Mode.Button)
        {
            base.Up();
            dragging = false;
            return;
        }
        // A release is ignored while the handle or another focused sticker owns the drag.
        if (controlCenter.rotateScaleButton != null && controlCenter.rotateScaleButton.dragging)
            return;
        if (controlCenter.currentSticker != null && controlCenter.currentSticker != this && controlCenter.currentSticker.dragging)
            return;
        dragging = false;
		
	if (release_die){
		// DestroyObject takes effect at the end of the frame, so the bin animation on the next
		// line still runs.
		controlCenter.ClearSticker ( this );
		bin.animation.CrossFade ( "bin_open", 0.5f );
	}
    }

    public override void Down()
    {
        if (controlCenter == null)
            return;
        if (mode == Mode.Button)
        {
            base.Down();
            dragging = false;
            return;
        }
        if (controlCenter.rotateScaleButton != null && controlCenter.rotateScaleButton.dragging)
            return;
        if (controlCenter.currentSticker != null && controlCenter.currentSticker != this && controlCenter.currentSticker.dragging)
            return;
        dragging = true;
    }

    public override void Activate( bool shake )
    {
        if (mode == Mode.Button)
        {
            if (controlCenter != null)
            {
                // This button itself is the prototype passed to Instantiate.
                controlCenter.CreateNewSticker(this);
            }
            base.Activate(shake);
        }
        else
        {
            if (controlCenter != null)
            {
                controlCenter.FocusSticker(this);
            }
        }
    }

    void Update()
    {
        if (controlCenter == null || controlCenter.currentSticker != this)
            return;
        if (mode == Mode.Button)
            return;
        if (dragging)
        {
            if (controlCenter.rotateScaleButton != null)
                controlCenter.SetRotateScaleButtonVisibility(false);
	    
            Vector2 v = (Vector2)(Camera.main.ScreenToWorldPoint(Input.mousePosition));
	    if (!startDragging)
            {
                // The first drag frame records the offset from the pointer to the sticker, so the
                // sticker keeps its grip point instead of jumping to the pointer.
                offset = new Vector2(transform.position.x, transform.position.y) - v;
                startDragging = true;
            }
            else
            {
                Vector3 vNew = v + offset;
                // While dragging, depth is -0.1 per zIndex, not the 9 - 0.1 * place that
                // FocusSticker sets.
                transform.position = new Vector3(vNew.x, vNew.y, -0.1f * zIndex);
            }
	    float distance = Vector2.Distance ( new Vector2(trans.position.x, trans.position.y), new Vector2 ( bin.transform.position.x, bin.transform.position.y )  );
	    Debug.Log ( distance );
	    // Distance is measured in x and y only: a sticker at (2, 0) and the bin at (2.6, 0.5) are
	    // about 0.78 apart, which closes the bin and arms deletion.
	    if ( distance < 1.0f ) {
		bin.animation.CrossFade ( "bin_close", 0.11f );
		release_die = true;
	    }
	    else {
		bin.animation.CrossFade ( "bin_open", 0.11f );
		release_die = false;
	    }
        }
        else
        {
            if (controlCenter.rotateScaleButton != null)
                controlCenter.SetRotateScaleButtonVisibility(true);
            // Reset so the next drag records a fresh offset.
            startDragging = false;
        }
    }
}
