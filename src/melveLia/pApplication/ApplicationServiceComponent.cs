namespace melveLia.pApplication
{
	using System.ComponentModel;

	/// <summary>
	/// The application's service hub on the main form: the activation service and the export
	/// settings of the ribbon are handed this component.
	/// </summary>
	public class ApplicationServiceComponent : Component, ISupportInitialize
	{
		public ApplicationServiceComponent()
		{
		}

		public ApplicationServiceComponent(IContainer container)
		{
			container.Add(this);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
