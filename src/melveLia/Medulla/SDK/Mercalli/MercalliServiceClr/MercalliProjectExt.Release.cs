using System;
using System.Collections.Generic;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	public partial class MercalliProjectExt
	{
        /// <summary>
        ///     Disposes every unit the extension holds (the project owns them) and forgets them.
        /// </summary>
        private void Release()
        {
            if (Units == null)
            {
                return;
            }
            List<object> units = new List<object>(Units.Values);
            Units.Clear();
            foreach (object unit in units)
            {
                melveLia.MedullaClr.Medulla.DisposeObject(unit);
            }
        }
    }
}
