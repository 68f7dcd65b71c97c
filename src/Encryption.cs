/*
 * Converts text to and from Base64 through a chosen text encoding, with overloads that use UTF-8.
 * When conversion fails, each method returns its input unchanged.
 */
using System;
using System.Text;

namespace CalmeDor
{
    public class Encryption //此类用于登录、用户和病例的编码与解码
    {
        public static string EncodeBase64(System.Text.Encoding encode, string source) //编码
        {
            string returnStr="";
            byte[] bytes = encode.GetBytes(source);
            try
            {
                returnStr = Convert.ToBase64String(bytes);
            }
            catch
            {
                returnStr = source;
            }
            return returnStr;
        }
        public static string EncodeBase64(string source)
        {
            return EncodeBase64(Encoding.UTF8, source);
        }
        public static string DecodeBase64(System.Text.Encoding encode, string result)//解码
        {
            string decode = "";
            try
            {
                // If the input is not valid Base64, the catch returns it unchanged, so callers
                // cannot tell decoded text from text that was never encoded.
                byte[] bytes = Convert.FromBase64String(result);
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }
        public static string DecodeBase64( string result)//解码
        {
            return DecodeBase64(Encoding.UTF8, result);
        }
    }
}
