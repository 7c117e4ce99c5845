namespace MIVEFEN.Utils
{
    /// <summary>
    /// The Utils string helpers in extension form, as the plug-ins call them (text.EDCode(true)).
    /// </summary>
    public static class StringExtensions
    {
        public static string EDCode(this string Text, bool Encode)
        {
            return Utils.EDCode(Text, Encode);
        }

        public static string ExpandTokens(this string sInput)
        {
            return Utils.ExpandTokens(sInput);
        }

        public static string RemoveBrackets(this string sInput)
        {
            return Utils.RemoveBrackets(sInput);
        }
    }
}
