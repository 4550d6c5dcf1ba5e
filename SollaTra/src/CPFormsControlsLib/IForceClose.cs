namespace CPFormsControlsLib
{
    /// <summary>
    /// A window that can be closed without asking the user anything.
    /// </summary>
    public interface IForceClose
    {
        void ForceClose();
    }
}
