namespace PSTMerge
{
    /// <summary>
    /// The licence read from the activation file.
    /// </summary>
    public class Lisense
    {
        public string SerialKey;
        public string ActivationCode;
    }
}
