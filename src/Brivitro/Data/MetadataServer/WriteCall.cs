using System;
using Brivitro.Tools;

namespace Brivitro.Data.MetadataServer
{
    /// <summary>
    /// The write pattern the DB classes share: call an adapter write, turn an exception into -1
    /// with its message, show the error when the result is not 0 and return the result (null as 0).
    /// </summary>
    static class WriteCall
    {
        public delegate void AdapterWrite(ref int? result, ref string message);

        public static int Run(string errorText, AdapterWrite write)
        {
            int? result = 0;
            string message = string.Empty;
            try
            {
                write(ref result, ref message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                result = -1;
            }
            Messages.CheckAndShowErrorMessage(errorText + message, result);
            return Convert.ToInt32(result);
        }
    }
}
