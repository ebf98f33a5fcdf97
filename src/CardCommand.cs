/// <summary>
/// Base card effect; subclasses override enabled to apply or undo it.
/// </summary>
public class CardCommand
{
    private bool _enabled;
    public virtual bool enabled
    {
        get
        {
            return this._enabled;
        }
        set
        {
            this._enabled = value;
        }
    }
}
