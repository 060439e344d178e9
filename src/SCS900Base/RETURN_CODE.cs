namespace SCS900Base
{
    /// <summary>
    /// What the template editor commands answer.
    /// </summary>
    public enum RETURN_CODE
    {
        /// <summary>
        /// Success is 0 and failure -1. Compare against these names, not against the 1 that
        /// Initialize and Exit reply with.
        /// </summary>
        RC_FAILED = -1,
        RC_OK = 0,
    }
}
