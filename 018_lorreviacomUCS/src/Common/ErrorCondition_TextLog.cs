/*
 * Decides whether a monitored text log entry hits a configured error condition or an exception
 * rule. Node-level lists are tried first, and owner-level lists only when the node list has no
 * hit, so the first match found in either list decides the result. Each enabled entry whose
 * service window contains the current time is tested by doCheckTextLog, which needs the folder
 * path, file name, file description and log text all to match their patterns, with empty patterns
 * skipped. The folder path test follows one of three rule sets chosen by the match version, and a
 * public form of the newest rule set runs with a regex timeout.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;
using System.IO;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_TextLog
    {
        /// <summary>
        /// Returns Trouble as soon as any active node condition matches; the owner list is scanned
        /// only otherwise, and its answer is returned as it is, so with both lists empty the result
        /// is Good.
        /// </summary>
        public static MonitorStatusTypeCode CheckTextLogMonitorStatus(FolderPathMatchVersionCode inFolderPathMatchVersion, TBLErrorCondition[] inTBLErrorConditions_Node, TBLErrorCondition[] inTBLErrorConditions_Owner, UTCDateTime inNow, MNTTextLog inMNTTextLog)
        {
            if (doCheckTextLogMonitorStatus(inFolderPathMatchVersion, inTBLErrorConditions_Node, inNow, inMNTTextLog) == MonitorStatusTypeCode.Trouble)
            {
                return MonitorStatusTypeCode.Trouble;
            }

            return doCheckTextLogMonitorStatus(inFolderPathMatchVersion, inTBLErrorConditions_Owner, inNow, inMNTTextLog);
        }

        /// <summary>
        /// Scans in array order and stops at the first enabled, in-window entry that matches, so
        /// later entries are not evaluated after a hit. Every such entry is cast to
        /// TBLErrorCondition_TextLog, so an element of another subtype throws InvalidCastException.
        /// </summary>
        private static MonitorStatusTypeCode doCheckTextLogMonitorStatus(FolderPathMatchVersionCode inFolderPathMatchVersion, TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTTextLog inMNTTextLog)
        {
            foreach (TBLErrorCondition inTBLErrorCondition in inTBLErrorConditions)
            {
                if (inTBLErrorCondition.IsEnable)
                {
                    // The window is inclusive at both ends: an entry whose start or end equals
                    // inNow still counts as active.
                    if ((inTBLErrorCondition.ServiceStartTime.DateTime > inNow.DateTime) || (inTBLErrorCondition.ServiceEndTime.DateTime < inNow.DateTime))
                    {
                        continue;
                    }

                    TBLErrorCondition_TextLog inTBLErrorCondition_TextLog = (TBLErrorCondition_TextLog)inTBLErrorCondition;

                    if (doCheckTextLog(inMNTTextLog, inTBLErrorCondition_TextLog.FolderPathPattern, inTBLErrorCondition_TextLog.FolderPathIgnoreCase, inFolderPathMatchVersion, inTBLErrorCondition_TextLog.FileNamePattern, inTBLErrorCondition_TextLog.FileNameIgnoreCase, inTBLErrorCondition_TextLog.FileDescriptionPattern, inTBLErrorCondition_TextLog.FileDescriptionIgnoreCase, inTBLErrorCondition_TextLog.TextPattern, inTBLErrorCondition_TextLog.TextIgnoreCase))
                    {
                        return MonitorStatusTypeCode.Trouble;
                    }
                }
            }

            return MonitorStatusTypeCode.Good;
        }

        /// <summary>
        /// Uses the same node-then-owner order as CheckTextLogMonitorStatus; true means the log
        /// entry is excepted, false only when neither list has an active match.
        /// </summary>
        public static bool InterceptTextLog(FolderPathMatchVersionCode inFolderPathMatchVersion, TBLErrorExcept[] inTBLErrorExcepts_Node, TBLErrorExcept[] inTBLErrorExcepts_Owner, UTCDateTime inNow, MNTTextLog inMNTTextLog)
        {
            if (doInterceptTextLog(inFolderPathMatchVersion, inTBLErrorExcepts_Node, inNow, inMNTTextLog))
            {
                return true;
            }

            return doInterceptTextLog(inFolderPathMatchVersion, inTBLErrorExcepts_Owner, inNow, inMNTTextLog);
        }

        private static bool doInterceptTextLog(FolderPathMatchVersionCode inFolderPathMatchVersion, TBLErrorExcept[] inTBLErrorExcepts, UTCDateTime inNow, MNTTextLog inMNTTextLog)
        {
            foreach (TBLErrorExcept inTBLErrorExcept in inTBLErrorExcepts)
            {
                if (inTBLErrorExcept.IsEnable)
                {
                    if ((inTBLErrorExcept.ServiceStartTime.DateTime > inNow.DateTime) || (inTBLErrorExcept.ServiceEndTime.DateTime < inNow.DateTime))
                    {
                        continue;
                    }

                    TBLErrorExcept_TextLog inTBLErrorExcept_TextLog = (TBLErrorExcept_TextLog)inTBLErrorExcept;

                    // An empty NodeID lets the exception apply to every node; a non-empty one must
                    // equal the log's NodeID exactly, by ordinal string equality. Conditions have
                    // no such node filter.
                    if ((inTBLErrorExcept_TextLog.NodeID.Length != 0) && (inTBLErrorExcept_TextLog.NodeID != inMNTTextLog.NodeID))
                    {
                        continue;
                    }

                    if (doCheckTextLog(inMNTTextLog, inTBLErrorExcept_TextLog.FolderPathPattern, inTBLErrorExcept_TextLog.FolderPathIgnoreCase, inFolderPathMatchVersion, inTBLErrorExcept_TextLog.FileNamePattern, inTBLErrorExcept_TextLog.FileNameIgnoreCase, inTBLErrorExcept_TextLog.FileDescriptionPattern, inTBLErrorExcept_TextLog.FileDescriptionIgnoreCase, inTBLErrorExcept_TextLog.TextPattern, inTBLErrorExcept_TextLog.TextIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// All four tests must pass; the first one that fails returns false without running the
        /// rest. As in the folder tests, an empty pattern means the field is not checked, e.g. a
        /// rule with only TextPattern set matches any file whose LogText matches it.
        /// </summary>
        private static bool doCheckTextLog(MNTTextLog inMNTTextLog, string inFolderPathPattern, bool inFolderPathIgnoreCase, FolderPathMatchVersionCode inFolderPathMatchVersion, string inFileNamePattern, bool inFileNameIgnoreCase, string inFileDescriptionPattern, bool inFileDescriptionIgnoreCase, string inTextPattern, bool inTextIgnoreCase)
        {
            // Any version value other than v010700 and v010600 falls through to the v01.05 rules.
            if (inFolderPathMatchVersion == FolderPathMatchVersionCode.v010700)
            {
                if (doIsFolderPathPattern_0107(inMNTTextLog.TextFileFolderPath, inFolderPathPattern, inFolderPathIgnoreCase) == false)
                {
                    return false;
                }
            }
            else if (inFolderPathMatchVersion == FolderPathMatchVersionCode.v010600)
            {
                if (doIsFolderPathPattern_0106(inMNTTextLog.TextFileFolderPath, inFolderPathPattern, inFolderPathIgnoreCase) == false)
                {
                    return false;
                }
            }
            else
            {
                if (doIsFolderPathPattern_0105(inMNTTextLog.TextFileFolderPath, inFolderPathPattern, inFolderPathIgnoreCase) == false)
                {
                    return false;
                }
            }

            if (inFileNamePattern.Length > 0)
            {
                if (CheckMethod.RegularExpression(inMNTTextLog.TextFileName, inFileNamePattern, inFileNameIgnoreCase) == false)
                {
                    return false;
                }
            }

            if (inFileDescriptionPattern.Length > 0)
            {
                if (CheckMethod.RegularExpression(inMNTTextLog.TextFileDescription, inFileDescriptionPattern, inFileDescriptionIgnoreCase) == false)
                {
                    return false;
                }
            }

            if (inTextPattern.Length > 0)
            {
                if (CheckMethod.RegularExpression(inMNTTextLog.LogText, inTextPattern, inTextIgnoreCase) == false)
                {
                    return false;
                }
            }

            return true;
        }

        #region "reg_ex(v01.05)"
        /// <summary>
        /// The v01.05 rules compare both sides with the trailing separator removed. The emptiness
        /// check runs after stripping, so a pattern that is only an escaped separator, with or
        /// without '$', matches every path.
        /// </summary>
        private static bool doIsFolderPathPattern_0105(string inFolderPath, string inFolderPathPattern, bool inIgnoreCase)
        {
            string inFolderPathPattern1 = doGetFolderPathPattern_0105(inFolderPathPattern, Path.DirectorySeparatorChar);
            string inFolderPath1 = doGetFolderPath_0105(inFolderPath, Path.DirectorySeparatorChar);

            if (inFolderPathPattern1.Length == 0)
            {
                return true;
            }

            return CheckMethod.RegularExpression(inFolderPath1, inFolderPathPattern1, inIgnoreCase);
        }

        /// <summary>
        /// Removes one trailing escaped separator, or an escaped separator followed by '$'. With
        /// backslash as separator, the pattern C:\\Logs\\$ becomes C:\\Logs, losing the '$' anchor
        /// along with it.
        /// </summary>
        private static string doGetFolderPathPattern_0105(string inFolderPathPattern, char inFolderSeparatorChar)
        {
            string folderSeparatorPattern = doGetFolderSeparatorPattren(inFolderSeparatorChar);

            if (inFolderPathPattern.EndsWith(folderSeparatorPattern))
            {
                return inFolderPathPattern.Substring(0, inFolderPathPattern.Length - folderSeparatorPattern.Length);
            }

            if (inFolderPathPattern.EndsWith(folderSeparatorPattern + "$"))
            {
                return inFolderPathPattern.Substring(0, inFolderPathPattern.Length - (folderSeparatorPattern.Length + 1));
            }

            return inFolderPathPattern;
        }

        /// <summary>
        /// When the character is the platform directory separator it is returned twice, which for a
        /// backslash is the regex escape of one backslash; any other character is returned once.
        /// </summary>
        private static string doGetFolderSeparatorPattren(char inFolderSeparatorChar)
        {
            if (inFolderSeparatorChar == Path.DirectorySeparatorChar)
            {
                return inFolderSeparatorChar.ToString() + inFolderSeparatorChar.ToString();
            }

            return inFolderSeparatorChar.ToString();
        }

        /// <summary>
        /// Strips exactly one trailing separator: C:\Logs\ becomes C:\Logs.
        /// </summary>
        private static string doGetFolderPath_0105(string inFolderPath, char inFolderSeparatorChar)
        {
            if (inFolderPath.EndsWith(inFolderSeparatorChar.ToString()))
            {
                return inFolderPath.Substring(0, inFolderPath.Length - inFolderSeparatorChar.ToString().Length);
            }

            return inFolderPath;
        }
        #endregion

        #region v01.06
        /// <summary>
        /// The v01.06 rules apply the pattern to the path unchanged, so a trailing separator in the
        /// logged path can change the result.
        /// </summary>
        private static bool doIsFolderPathPattern_0106(string inFolderPath, string inFolderPathPattern, bool inIgnoreCase)
        {
            if (inFolderPathPattern.Length == 0)
            {
                return true;
            }

            return CheckMethod.RegularExpression(inFolderPath, inFolderPathPattern, inIgnoreCase);
        }
        #endregion

        #region "reg_ex(v01.07)"
        /// <summary>
        /// The v01.07 rules bring both sides to end with a separator. With backslash, the pattern
        /// C:\\Logs$ becomes C:\\Logs\\$ and the path C:\Logs becomes C:\Logs\, so they match
        /// whether or not the logged path had a trailing separator.
        /// </summary>
        private static bool doIsFolderPathPattern_0107(string inFolderPath, string inFolderPathPattern, bool inIgnoreCase)
        {
            if (inFolderPathPattern.Length == 0)
            {
                return true;
            }

            string folderPathPattern1 = doGetFolderPathPattern(inFolderPathPattern, Path.DirectorySeparatorChar);
            return CheckMethod.RegularExpression(doGetFolderPath(inFolderPath, Path.DirectorySeparatorChar), folderPathPattern1, inIgnoreCase);
        }

        /// <summary>
        /// Only a pattern ending in '$' is changed. The character before '$' is compared with the
        /// raw separator, so a pattern already ending in an escaped backslash plus '$' is left
        /// alone; a pattern shorter than two characters, such as '$' alone, is returned unchanged.
        /// </summary>
        private static string doGetFolderPathPattern(string inFolderPathPattern, char inFolderSeparatorChar)
        {
            if (inFolderPathPattern.Length < 2)
            {
                return inFolderPathPattern;
            }

            if (inFolderPathPattern[inFolderPathPattern.Length - 1] != '$')
            {
                return inFolderPathPattern;
            }

            if (inFolderPathPattern[inFolderPathPattern.Length - 2] == inFolderSeparatorChar)
            {
                return inFolderPathPattern;
            }

            return inFolderPathPattern.Substring(0, inFolderPathPattern.Length - 1) + doGetFolderSeparatorPattren(inFolderSeparatorChar) + "$";
        }

        /// <summary>
        /// An empty path stays empty rather than becoming a lone separator; otherwise a separator
        /// is appended only when missing.
        /// </summary>
        private static string doGetFolderPath(string inFolderPath, char inFolderSeparatorChar)
        {
            if (inFolderPath.Length == 0)
            {
                return inFolderPath;
            }

            if (inFolderPath[inFolderPath.Length - 1] == inFolderSeparatorChar)
            {
                return inFolderPath;
            }

            return inFolderPath + inFolderSeparatorChar.ToString();
        }

        public static RegularExpressionWithTimeout.RegularExpressionResult IsFolderPathPattern(string inFolderPath, string inFolderPathPattern, bool inIgnoreCase, int inTimeoutMilliseconds)
        {
            return IsFolderPathPattern(inFolderPath, inFolderPathPattern, inIgnoreCase, Path.DirectorySeparatorChar, inTimeoutMilliseconds);
        }

        /// <summary>
        /// Applies the same v01.07 normalization, but the regex runs through
        /// RegularExpressionWithTimeout with the given limit, and an empty pattern returns Match
        /// without building it. The separator is a parameter here, so a path from another platform
        /// can be tested.
        /// </summary>
        public static RegularExpressionWithTimeout.RegularExpressionResult IsFolderPathPattern(string inFolderPath, string inFolderPathPattern, bool inIgnoreCase, char inFolderSeparatorChar, int inTimeoutMilliseconds)
        {
            if (inFolderPathPattern.Length == 0)
            {
                return RegularExpressionWithTimeout.RegularExpressionResult.Match;
            }

            string folderPathPattern1 = doGetFolderPathPattern(inFolderPathPattern, inFolderSeparatorChar);
            RegularExpressionWithTimeout inRegularExpressionWithTimeout = new RegularExpressionWithTimeout(doGetFolderPath(inFolderPath, inFolderSeparatorChar), folderPathPattern1, inIgnoreCase);
            return inRegularExpressionWithTimeout.Check(inTimeoutMilliseconds);
        }
        #endregion
        /// <summary>
        /// The key step handed to ErrorConditionBase.Compare always reports equality, so no
        /// text-log field adds to the ordering at that step.
        /// </summary>
        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, new ErrorConditionBase.Compare_ConditionKey(doCompare_Key));
        }

        private static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            // Compare_ConditionKey の場合、何をやっても同一レコードと判断される
            return 0;
        }

        public static int Compare(TBLErrorExcept inX, TBLErrorExcept inY)
        {
            return ErrorConditionBase.Compare(inX, inY, new ErrorConditionBase.Compare_ExceptKey(doCompare_Key));
        }

        private static int doCompare_Key(TBLErrorExcept inX, TBLErrorExcept inY)
        {
            return 0;
        }
    }
}
