using System;

namespace UCSServiceControl
{
    /// <summary>
    /// One row of the size preview (FormEZ) that FormES, FormEA and FormER show before they store a
    /// connection: the database's maximum size as the server reports it, its allocated and used
    /// space, the maximum the watch will use, and a status text (the Azure edition).
    /// </summary>
    public class DBSettingObject
    {
        public DBSettingObject(string inDBName, long inDBMaximumSizeBytes, long inAllocatedSizeBytes, long inUsedSizeBytes, long inSettingMaximumSizeBytes, string inStatus)
        {
            DBName = inDBName;
            DBMaximumSizeBytes = inDBMaximumSizeBytes;
            AllocatedSizeBytes = inAllocatedSizeBytes;
            UsedSizeBytes = inUsedSizeBytes;
            SettingMaximumSizeBytes = inSettingMaximumSizeBytes;
            Status = inStatus;
        }

        public string DBName { get; private set; }
        public long DBMaximumSizeBytes { get; private set; }
        public long AllocatedSizeBytes { get; private set; }
        public long UsedSizeBytes { get; private set; }
        public long SettingMaximumSizeBytes { get; private set; }
        public string Status { get; private set; }
    }
}
