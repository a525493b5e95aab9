/*
 * Pairs a service with whether it was named as a root or reached as a dependent; both values are
 * set only by the constructor.
 */
using lorrevia.com.Bridge.Common;

namespace BRGSRVRestart
{
	public class TargetNTService
	{
		public bool 					IsRoot { get; private set; }										// ルート指定
		public NTService				NTService { get; private set; }										// サービス

		public TargetNTService(bool inIsRoot, NTService inNTService)
		{
			this.IsRoot = inIsRoot;
			this.NTService = inNTService;
		}
	}
}
