namespace lorrevia.com.UCS.Watch.Resource
{
    /// <summary>
    /// Message codes of the watch tasks (keys msg&lt;code&gt; of each task's resource); the 009 copies of
    /// WTCBase, WTCBase_Object, WTCCPUBusy and WTCDiskBusy write the same numbers as literals.
    /// </summary>
    public static class Message
    {
        public const int MessageID1000 = 1000;
        public const int MessageID2000 = 2000;
        public const int MessageID2010 = 2010;
        public const int MessageID2020 = 2020;
        public const int MessageID2021 = 2021;
        public const int MessageID2200 = 2200;
        public const int MessageID2210 = 2210;
        public const int MessageID2900 = 2900;
        public const int MessageID3000 = 3000;
        public const int MessageID3010 = 3010;
        public const int MessageID9000 = 9000;
    }
}
