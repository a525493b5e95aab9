/*
 * Three stock monitors, for disk space, physical memory and virtual memory, plug into
 * StockMonitorBase by supplying write-interval settings, an instance name and a health verdict for
 * one monitored sample. Each one decides health the same way. It looks up an error condition for
 * the sample's OccurredTime in the node-level table first, then in the owner-level table. It marks
 * the sample good when neither table yields one, and otherwise lets the matching ErrorCondition
 * helper judge the sample. The result is stored on the sample's WatcherStatusIsGood rather than
 * returned.
 */
using System.DirectoryServices;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using System.Web;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using System.Runtime.Remoting;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Security.AccessControl;

namespace lorrevia.com.UCS.Watch
{
	/// <summary>
	/// Disk-space monitor whose sample must be an MNTDiskSpace; its three interval properties are
	/// read from INIDiskSpaceWatch.
	/// </summary>
	public class StockMonitor_DiskSpace : StockMonitorBase
	{
		public StockMonitor_DiskSpace(WTCBase inWTCBase, lorrevia.com.UCS.Monitor.MNTBase_WithStatus inMNTBase) : base(inWTCBase, inMNTBase)
		{
		}
		public override int WriteMonitorIntervalSeconds
		{
			get
			{
				return INIDiskSpaceWatch.WriteMonitorIntervalSeconds;
			}
		}
		public override int WriteMonitorIntervalSeconds_Short
		{
			get
			{
				return INIDiskSpaceWatch.WriteMonitorIntervalSeconds_Short;
			}
		}
		public override int WriteMonitorShortIntervalOutputNumber
		{
			get
			{
				return INIDiskSpaceWatch.WriteMonitorShortIntervalOutputNumber;
			}
		}
		/// <summary>
		/// Builds the name from the drive, so a sample whose DriveName is "C:" yields "Disk[C:]".
		/// The cast throws InvalidCastException if a different MNTBase_WithStatus subtype is
		/// passed.
		/// </summary>
		public override string GetInstanceName(lorrevia.com.UCS.Monitor.MNTBase_WithStatus inMNTBase)
		{
			lorrevia.com.UCS.Monitor.MNTDiskSpace theMNTDiskSpace = (lorrevia.com.UCS.Monitor.MNTDiskSpace)inMNTBase;
			return "Disk[" + theMNTDiskSpace.DriveName + "]";
		}
		/// <summary>
		/// Writes the verdict into the sample itself, so callers read WatcherStatusIsGood
		/// afterwards instead of receiving a return value.
		/// </summary>
		public override void SetWatcherStatus(lorrevia.com.UCS.Monitor.MNTBase_WithStatus inMNTBase)
		{
			lorrevia.com.UCS.Monitor.MNTDiskSpace theMNTDiskSpace = (lorrevia.com.UCS.Monitor.MNTDiskSpace)inMNTBase;
			lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace theTBLErrorCondition_DiskSpace = doGetTBLErrorCondition_DiskSpace(theMNTDiskSpace);
			// With no condition defined for this time, there is nothing to violate, so the sample
			// counts as good.
			if (theTBLErrorCondition_DiskSpace == null) {
				theMNTDiskSpace.WatcherStatusIsGood = true;
				return;
			}
			theMNTDiskSpace.WatcherStatusIsGood = lorrevia.com.UCS.Common.ErrorCondition_DiskSpace.CheckErrorConditionIsGood(theTBLErrorCondition_DiskSpace, theMNTDiskSpace);
		}
		/// <summary>
		/// Node-level conditions take precedence. The owner-level table is consulted only when the
		/// node table returns null for the sample's OccurredTime, and a null from both reaches
		/// SetWatcherStatus as "no condition".
		/// </summary>
		private lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace doGetTBLErrorCondition_DiskSpace(lorrevia.com.UCS.Monitor.MNTDiskSpace inMNTDiskSpace)
		{
			lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace theTBLErrorCondition_DiskSpace = lorrevia.com.UCS.Common.ErrorCondition_DiskSpace.GetErrorCondition(lorrevia.com.UCS.Common.INIDefineUp.TBLErrorConditions_Node_DiskSpace, inMNTDiskSpace.OccurredTime, inMNTDiskSpace);
			if (theTBLErrorCondition_DiskSpace != null) return theTBLErrorCondition_DiskSpace;
			return lorrevia.com.UCS.Common.ErrorCondition_DiskSpace.GetErrorCondition(lorrevia.com.UCS.Common.INIDefineUp.TBLErrorConditions_Owner_DiskSpace, inMNTDiskSpace.OccurredTime, inMNTDiskSpace);
		}
	}
}
namespace lorrevia.com.UCS.Watch
{
	/// <summary>
	/// Physical-memory monitor whose sample must be an MNTPhysicalMemory. It follows the same
	/// status flow as the disk-space monitor, but with the physical-memory condition tables and
	/// checker.
	/// </summary>
	public class StockMonitor_Memory_Physical : StockMonitorBase
	{
		public StockMonitor_Memory_Physical(WTCBase inWTCBase, lorrevia.com.UCS.Monitor.MNTBase_WithStatus inMNTBase) : base(inWTCBase, inMNTBase)
		{
		}
		/// <summary>
		/// Physical and virtual memory monitors read all three interval settings from
		/// INIMemoryWatch, so changing one there changes both.
		/// </summary>
		public override int WriteMonitorIntervalSeconds
		{
			get
			{
				return INIMemoryWatch.WriteMonitorIntervalSeconds;
			}
		}
		public override int WriteMonitorIntervalSeconds_Short
		{
			get
			{
				return INIMemoryWatch.WriteMonitorIntervalSeconds_Short;
			}
		}
		public override int WriteMonitorShortIntervalOutputNumber
		{
			get
			{
				return INIMemoryWatch.WriteMonitorShortIntervalOutputNumber;
			}
		}
		public override string GetInstanceName(lorrevia.com.UCS.Monitor.MNTBase_WithStatus inMNTBase)
		{
			// A fixed name is returned regardless of the sample passed in, so it is not cast or
			// inspected here.
			return "PhysicalMemory";
		}
		/// <summary>
		/// Casts to MNTPhysicalMemory before the lookup; if no condition is found,
		/// WatcherStatusIsGood is set to true, otherwise
		/// ErrorCondition_PhysicalMemory.CheckErrorConditionIsGood decides.
		/// </summary>
		public override void SetWatcherStatus(lorrevia.com.UCS.Monitor.MNTBase_WithStatus inMNTBase)
		{
			lorrevia.com.UCS.Monitor.MNTPhysicalMemory theMNTPhysicalMemory = (lorrevia.com.UCS.Monitor.MNTPhysicalMemory)inMNTBase;
			lorrevia.com.UCS.Central.TBLErrorCondition_PhysicalMemory theTBLErrorCondition_PhysicalMemory = doGetTBLErrorCondition_PhysicalMemory(theMNTPhysicalMemory);
			if (theTBLErrorCondition_PhysicalMemory == null) {
				theMNTPhysicalMemory.WatcherStatusIsGood = true;
				return;
			}
			theMNTPhysicalMemory.WatcherStatusIsGood = lorrevia.com.UCS.Common.ErrorCondition_PhysicalMemory.CheckErrorConditionIsGood(theTBLErrorCondition_PhysicalMemory, theMNTPhysicalMemory);
		}
		/// <summary>
		/// Tries the node physical-memory table first and falls back to the owner table only on
		/// null.
		/// </summary>
		private lorrevia.com.UCS.Central.TBLErrorCondition_PhysicalMemory doGetTBLErrorCondition_PhysicalMemory(lorrevia.com.UCS.Monitor.MNTPhysicalMemory tmpMNTPhysicalMemory)
		{
			lorrevia.com.UCS.Central.TBLErrorCondition_PhysicalMemory theTBLErrorCondition_PhysicalMemory = lorrevia.com.UCS.Common.ErrorCondition_PhysicalMemory.GetErrorCondition(lorrevia.com.UCS.Common.INIDefineUp.TBLErrorConditions_Node_PhysicalMemory, tmpMNTPhysicalMemory.OccurredTime, tmpMNTPhysicalMemory);
			if (theTBLErrorCondition_PhysicalMemory != null) return theTBLErrorCondition_PhysicalMemory;
			return lorrevia.com.UCS.Common.ErrorCondition_PhysicalMemory.GetErrorCondition(lorrevia.com.UCS.Common.INIDefineUp.TBLErrorConditions_Owner_PhysicalMemory, tmpMNTPhysicalMemory.OccurredTime, tmpMNTPhysicalMemory);
		}
	}
}
namespace lorrevia.com.UCS.Watch
{
	/// <summary>
	/// Virtual-memory monitor whose sample must be an MNTVirtualMemory; its intervals also come
	/// from INIMemoryWatch.
	/// </summary>
	public class StockMonitor_Memory_Virtual : StockMonitorBase
	{
		public StockMonitor_Memory_Virtual(WTCBase inWTCBase, lorrevia.com.UCS.Monitor.MNTBase_WithStatus inMNTBase) : base(inWTCBase, inMNTBase)
		{
		}
		public override int WriteMonitorIntervalSeconds
		{
			get
			{
				return INIMemoryWatch.WriteMonitorIntervalSeconds;
			}
		}
		public override int WriteMonitorIntervalSeconds_Short
		{
			get
			{
				return INIMemoryWatch.WriteMonitorIntervalSeconds_Short;
			}
		}
		public override int WriteMonitorShortIntervalOutputNumber
		{
			get
			{
				return INIMemoryWatch.WriteMonitorShortIntervalOutputNumber;
			}
		}
		public override string GetInstanceName(lorrevia.com.UCS.Monitor.MNTBase_WithStatus inMNTBase)
		{
			// Fixed name, independent of the sample's contents.
			return "VirtualMemory";
		}
		public override void SetWatcherStatus(lorrevia.com.UCS.Monitor.MNTBase_WithStatus inMNTBase)
		{
			// The cast throws InvalidCastException if the sample is not an MNTVirtualMemory.
			lorrevia.com.UCS.Monitor.MNTVirtualMemory theMNTVirtualMemory = (lorrevia.com.UCS.Monitor.MNTVirtualMemory)inMNTBase;
			lorrevia.com.UCS.Central.TBLErrorCondition_VirtualMemory theTBLErrorCondition_VirtualMemory = doGetTBLErrorCondition_VirtualMemory(theMNTVirtualMemory);
			if (theTBLErrorCondition_VirtualMemory == null) {
				theMNTVirtualMemory.WatcherStatusIsGood = true;
				return;
			}
			theMNTVirtualMemory.WatcherStatusIsGood = lorrevia.com.UCS.Common.ErrorCondition_VirtualMemory.CheckErrorConditionIsGood(theTBLErrorCondition_VirtualMemory, theMNTVirtualMemory);
		}
		/// <summary>
		/// Node virtual-memory conditions override owner ones; the owner table is used only when
		/// the node lookup returns null.
		/// </summary>
		private lorrevia.com.UCS.Central.TBLErrorCondition_VirtualMemory doGetTBLErrorCondition_VirtualMemory(lorrevia.com.UCS.Monitor.MNTVirtualMemory tmpMNTVirtualMemory)
		{
			lorrevia.com.UCS.Central.TBLErrorCondition_VirtualMemory theTBLErrorCondition_VirtualMemory = lorrevia.com.UCS.Common.ErrorCondition_VirtualMemory.GetErrorCondition(lorrevia.com.UCS.Common.INIDefineUp.TBLErrorConditions_Node_VirtualMemory, tmpMNTVirtualMemory.OccurredTime, tmpMNTVirtualMemory);
			if (theTBLErrorCondition_VirtualMemory != null) return theTBLErrorCondition_VirtualMemory;
			return lorrevia.com.UCS.Common.ErrorCondition_VirtualMemory.GetErrorCondition(lorrevia.com.UCS.Common.INIDefineUp.TBLErrorConditions_Owner_VirtualMemory, tmpMNTVirtualMemory.OccurredTime, tmpMNTVirtualMemory);
		}
	}
}
