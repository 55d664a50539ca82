namespace melveLia.pSystemClr.ContainerClr {
	/// <summary>Handles an item event of a ContainerCollection.</summary>
	public delegate void ContainerCollectionItemHandler<T>(object sender, ContainerCollectionItemEventArgs<T> e);
}
