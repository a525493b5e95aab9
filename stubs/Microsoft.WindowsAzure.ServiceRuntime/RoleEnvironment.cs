// Stand-in for Microsoft.WindowsAzure.ServiceRuntime.RoleEnvironment of the Azure SDK, whose values come from the
// Azure fabric of a cloud service role. Here they come from RoleEnvironment.ini beside this dll; without the file
// the machine is no Azure role (IsAvailable is false). Only the members UCSGetAzureENV reads are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

[assembly: AssemblyVersion("2.3.0.0")]

namespace Microsoft.WindowsAzure.ServiceRuntime
{
    /// <summary>
    /// The role this process runs in. RoleEnvironment.ini holds "Key=Value" lines:
    /// DeploymentId, InstanceId, RoleName.
    /// </summary>
    public static class RoleEnvironment
    {
        private const string c_FileName = "RoleEnvironment.ini";

        private static readonly Dictionary<string, string> s_Values = doLoad();

        /// <summary>
        /// True when the settings file is there
        /// </summary>
        public static bool IsAvailable { get { return s_Values != null; } }

        public static string DeploymentId { get { return doGet("DeploymentId"); } }

        public static RoleInstance CurrentRoleInstance { get { return new RoleInstance(doGet("InstanceId"), new Role(doGet("RoleName"))); } }

        private static Dictionary<string, string> doLoad()
        {
            string l_Path = Path.Combine(Path.GetDirectoryName(typeof(RoleEnvironment).Assembly.Location), c_FileName);
            if (File.Exists(l_Path) == false)
            {
                return null;
            }
            Dictionary<string, string> l_Values = new Dictionary<string, string>();
            foreach (string l_Line in File.ReadAllLines(l_Path))
            {
                int l_Index = l_Line.IndexOf('=');
                if (l_Index > 0)
                {
                    l_Values[l_Line.Substring(0, l_Index).Trim()] = l_Line.Substring(l_Index + 1).Trim();
                }
            }
            return l_Values;
        }

        private static string doGet(string inKey)
        {
            string l_Value;
            if (s_Values == null || s_Values.TryGetValue(inKey, out l_Value) == false)
            {
                throw new InvalidOperationException("RoleEnvironment: " + inKey + " is not set in " + c_FileName);
            }
            return l_Value;
        }
    }

    /// <summary>
    /// An instance of a role
    /// </summary>
    public class RoleInstance
    {
        internal RoleInstance(string inId, Role inRole)
        {
            Id = inId;
            Role = inRole;
        }

        public string Id { get; private set; }

        public Role Role { get; private set; }
    }

    /// <summary>
    /// A role of the deployment
    /// </summary>
    public class Role
    {
        internal Role(string inName)
        {
            Name = inName;
        }

        public string Name { get; private set; }
    }
}
