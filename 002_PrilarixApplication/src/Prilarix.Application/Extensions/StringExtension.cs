namespace Prilarix.Application.Extensions
{
    public static class StringExtension
    {
        /// <summary>
        /// LIKE pattern that finds the word anywhere in the text.
        /// </summary>
        public static string ToLikeExpression(this string word)
        {
            return $"%{word}%";
        }
    }
}
