/*
 * A handle that scales and turns the focused sticker, which FocusSticker binds through Init. While
 * dragged, Update scales the sticker by the ratio of the pointer's current to starting distance
 * from the sticker's mesh center. It also sets the sticker's Y rotation from the pointer's angle
 * around that center. When idle, the handle parks at a point derived from the sticker's meshSize
 * and rotation. Down is refused while the sticker itself is being dragged.
 */
using UnityEngine;

public class PkStickerRotateScaleButton : PkButton {
    public PkStickerControlCenter controlCenter { get; protected set; }
    public PkStickerItem sticker { get; protected set; }
    public bool dragging { get; protected set; }
    protected Vector2 offset;
    protected bool startDragging;
    protected MeshRenderer stickerMesh;
    protected Vector3 stickerEulerAngle;
    protected Vector3 stickerScale;
    protected float stickerDistance;
    protected float stickerAngle;
    protected Vector2 oldStickerSize;

    public void Init(PkStickerControlCenter controlCenter, PkStickerItem sticker)
    {
        this.controlCenter = controlCenter;
        this.sticker = sticker;
        if (sticker != null)
        {
            stickerMesh = sticker.mesh;
        }
        dragging = false;
    }

    public override void Up()
    {
        if (controlCenter == null)
            return;
        base.Up();
        dragging = false;
    }

    public override void Down()
    {
        if (controlCenter == null)
            return;
        if (controlCenter.currentSticker != null && controlCenter.currentSticker.dragging)
            return;
        base.Down();
        dragging = true;
    }

    public override void Activate( bool shake )
    {
        base.Activate(false);
    }

    void Update()
    {
        if (sticker == null)
            return;
        if (dragging)
        {
            Vector2 v = (Vector2)(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            Vector2 center = (Vector2)(stickerMesh.bounds.center);
            float iDistance = Vector2.Distance(v, center);
            // The first frame stores the starting scale, distance, angles and mesh size, so later
            // frames scale from them instead of compounding.
            if (!startDragging)
            {
                offset = new Vector2(transform.position.x, transform.position.y) - v;
                stickerScale = sticker.transform.localScale;
                stickerDistance = Vector2.Distance(v, center);
                stickerEulerAngle = sticker.transform.localEulerAngles;
                oldStickerSize = new Vector2(sticker.meshSize.x, sticker.meshSize.y);
                startDragging = true;
            }
            else
            {
                // Starting 2 units from the center and now at 3 gives a factor of 1.5: scale (1,
                // 1, 1) becomes (1.5, 1.5, 1.5) and meshSize (2, 1) becomes (3, 1.5).
                sticker.transform.localScale = (stickerScale ) * (iDistance / stickerDistance);
                sticker.meshSize = (oldStickerSize) * (iDistance / stickerDistance);
                Vector3 vNew = v + offset;
                transform.position = vNew + Vector3.back;
                float iX = v.x - center.x;
                // Y is negated before Atan2; a pointer straight right of the center gives 0
                // degrees, plus 45, so a Y rotation of 45.
                float iY = -v.y + center.y;
                sticker.transform.localEulerAngles = new Vector3(0, Mathf.Atan2(iY, iX) * Mathf.Rad2Deg + 45, 0);
            }
        }
        else
        {
            startDragging = false;
            if (stickerMesh != null)
            {
                Vector2 vSize = sticker.meshSize;
                Vector2 v = new Vector2(stickerMesh.bounds.center.x, stickerMesh.bounds.center.y);
                // This equals half the diagonal of meshSize: (2, 2) gives about 1.414.
                float iDistance = Vector2.Distance(v + vSize / 2, v);
                float iAngle = (sticker.transform.localEulerAngles.y - 45) * Mathf.Deg2Rad;
                // Undoes the +45 and the y sign used while dragging: at rotation 45 the offset is
                // (1.414, 0), placing the handle to the right of the sticker.
                Vector3 vOffset = new Vector3(iDistance * Mathf.Cos(iAngle), -iDistance * Mathf.Sin(iAngle), 0);
                // Vector3.back keeps the handle one unit lower in z than the sticker.
                transform.position = sticker.transform.position + Vector3.back + vOffset;
            }
        }
    }
}
