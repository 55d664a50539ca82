// Stand-in for the product activation service (PAV2) that the program's licence check talks to.
// That service cannot be reached from here: this stand-in refuses every activation, so the program
// always runs unregistered and does what its code does then. No key, switch or setting passes it.
namespace melveLia.MedullaClr
{
	using System;
	using System.ComponentModel;

	public class PAV2ServiceComponentClr : Component, ISupportInitialize
	{
		private static bool mTryoutRequested;

		public PAV2ServiceComponentClr()
		{
		}

		public PAV2ServiceComponentClr(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// The -tryout switch: run as the tryout version, whatever the activation says.
		/// </summary>
		public static void Tryout()
		{
			mTryoutRequested = true;
		}

		/// <summary>
		/// True once -tryout asked for the tryout version.
		/// </summary>
		public static bool TryoutRequested
		{
			get { return mTryoutRequested; }
		}

		[DefaultValue(0)] public int ProductID { get; set; }
		[DefaultValue(null)] public string ProductName { get; set; }
		[DefaultValue(0)] public int ProductVersion1000 { get; set; }
		[DefaultValue(null)] public string RegistryPath { get; set; }
		[DefaultValue(0)] public int IvKeyID { get; set; }
		[DefaultValue(false)] public bool Deactivateable { get; set; }
		[DefaultValue(null)] public IComponent ApplicationService { get; set; }

		/// <summary>
		/// Never activated: the activation server cannot be reached.
		/// </summary>
		public bool Activated
		{
			get { return false; }
		}

		/// <summary>
		/// Hands a product key (and, for an offline activation, the response code) to the activation
		/// service. The service cannot be reached, so the request is refused and the reason is given.
		/// </summary>
		public static bool Activate(string productKey, string offlineResponse, out string reason)
		{
			reason = "The activation service cannot be reached.";
			return false;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
