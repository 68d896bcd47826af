/// <summary>
/// On activation, runs the base behaviour and sends its own PkHeader to the Play scene.
/// </summary>
public class PkBtnPlay : PkButton
{
    PkHeader head = new PkHeader();

	public override void Activate (bool shake = true)
	{
        base.Activate(shake);

        head.GoTo(PkHeader.Scene.Play);
    }

}
