// Stand-in for System.Management.ManagementObject, PropertyDataCollection, PropertyData and
// ManagementException (WMI), which Mono does not implement: one object a WQL query found.
using System;
using System.Collections.Generic;
using System.Management;

namespace WindowsServices
{
    /// <summary>
    /// One WMI object with the properties its query selected.
    /// </summary>
    public class ManagementObject
    {
        private readonly Dictionary<string, object> m_Values;

        internal ManagementObject(Dictionary<string, object> inValues)
        {
            m_Values = inValues;
            Properties = new PropertyDataCollection(this);
        }

        public PropertyDataCollection Properties { get; private set; }

        /// <summary>
        /// The value (null when the object has none); a property not selected throws NotFound, as WMI does.
        /// </summary>
        public object GetPropertyValue(string inPropertyName)
        {
            object l_Value;
            if (!m_Values.TryGetValue(inPropertyName, out l_Value)) throw new ManagementException(ManagementStatus.NotFound);
            return l_Value;
        }
    }

    /// <summary>
    /// The properties of a ManagementObject, by name.
    /// </summary>
    public class PropertyDataCollection
    {
        private readonly ManagementObject m_Owner;

        internal PropertyDataCollection(ManagementObject inOwner)
        {
            m_Owner = inOwner;
        }

        public PropertyData this[string inPropertyName]
        {
            get { return new PropertyData(m_Owner.GetPropertyValue(inPropertyName)); }
        }
    }

    /// <summary>
    /// One property value.
    /// </summary>
    public class PropertyData
    {
        internal PropertyData(object inValue)
        {
            Value = inValue;
        }

        public object Value { get; private set; }
    }

    /// <summary>
    /// A WMI failure with its status code.
    /// </summary>
    public class ManagementException : Exception
    {
        public ManagementException(ManagementStatus inErrorCode) : base(inErrorCode.ToString())
        {
            ErrorCode = inErrorCode;
        }

        public ManagementStatus ErrorCode { get; private set; }
    }
}
