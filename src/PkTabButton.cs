/*
 * A tab button that, after its normal activation, asks its container to show the panel with its
 * index; without Init it only performs the base activation.
 */
using UnityEngine;

public class PkTabButton : PkButton {
    public PkTabContainer container { get; protected set; }
    public int index { get; protected set; }

    public void Init(PkTabContainer container, int index)
    {
        this.container = container;
        this.index = index;
    }
    public override void Activate(bool shake)
    {
        base.Activate(shake);
        if (container != null)
        {
            container.ActivePanel(index);
        }
    }
}
