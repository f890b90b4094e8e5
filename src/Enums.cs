namespace DocNet
{
    public class Enums
    {
        /// <summary>
        /// The type of a log line.
        /// </summary>
        public enum enmErrorsType
        {
            info,
            alert,
            error
        }
    }
}
