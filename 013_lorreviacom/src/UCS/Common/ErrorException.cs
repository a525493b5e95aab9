/*
 * Turns argument problems and REST results into ErrorException messages that start with a fixed
 * heading line. CheckHTTPStatus returns only on OK. BadRequest becomes an ErrorException carrying
 * the error code and description, and any other status rethrows the client's own exception.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Json;
using lorrevia.com.UCS.Rest;
using System.Net;

namespace lorrevia.com.UCS.Common
{
    #region ErrorException

    public class ErrorException : EXEArgumentsErrorException
    {
        public ErrorException(String inErrorDescription) : base("Argument Error Occurred" + Environment.NewLine + inErrorDescription) { }

        /// <summary>
        /// The heading, error code and description each sit on their own line.
        /// </summary>
        public ErrorException(UCSResultInfo inUCSResultInfo) : base("API Error Occurred" 
            + Environment.NewLine + inUCSResultInfo.BadRequest_ErrorCD.ToString() 
            + Environment.NewLine + inUCSResultInfo.BadRequest_Description) { }

        public static void CheckHTTPStatus(UCSResultInfo inUCSResultInfo)
        {
            if (inUCSResultInfo.HttpStatus != HttpStatusCode.OK)
            {
                if (inUCSResultInfo.HttpStatus == HttpStatusCode.BadRequest)
                {
                    throw new ErrorException(inUCSResultInfo);
                }
                else
                {
                    throw inUCSResultInfo.BRGRestException;
                }
            }
        }
    }

    #endregion
}
