/*
 * Checks whether a string has an email shape: IsValidEmail converts the text after the first @ to
 * ASCII through DomainMapper, then matches the whole string against one case-insensitive pattern,
 * returning false for empty input or any exception.
 */
using System.Text.RegularExpressions;
using System.Globalization;

namespace Compras.Domain.Entities
{
    public class RegexUtilities
    {
        bool invalid = false;

        public bool IsValidEmail(string strIn)
        {
            invalid = false;
            if (string.IsNullOrEmpty(strIn))
                return false;

            // Use IdnMapping class to convert Unicode domain names.
            try
            {
                // A domain that IdnMapping cannot convert throws here, which yields false.
                strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper, RegexOptions.None);
            }
            catch (System.Exception)
            {
                return false;
            }

            if (invalid)
                return false;

            // Return true if strIn is in valid e-mail format.
            try
            {
                // The local part is quoted or begins and ends with a letter or digit; the domain
                // is a bracketed IPv4 literal or dotted labels.
                return Regex.IsMatch(strIn,
                @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
                @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z]([-\w]*[0-9a-z])*\.)+[a-z0-9]{2,17}))$",
                RegexOptions.IgnoreCase);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private string DomainMapper(Match match)
        {
            // IdnMapping class with default property values.
            return match.Groups[1].Value +
                new IdnMapping().GetAscii(match.Groups[2].Value);
        }
    }
}
