namespace SollaTra.XRI.Common
{
    /// <summary>
    /// One entry of a bound combo box: the text it shows and the value it stands for.
    /// </summary>
    public class ComboBoxItems
    {
        public string DisplayMember { get; set; }
        public object ValueMember { get; set; }
    }
}
