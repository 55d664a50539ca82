using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     The Mercalli extension of a project: one Mercalli unit (analysis and settings) per
    ///     media clip, indexed by the clip's id. A project hands it out through
    ///     GetObject(typeof(IMercalliProjectExt)).
    /// </summary>
    public interface IMercalliProjectExt
    {
        object GetUnit(Guid id, bool create);

        bool ContainsUnit(Guid id);

        void SetUnit(Guid id, object unit);

        object GetMercalliUnitFor(Guid id);

        void SetMercalliUnitFor(Guid id, object unit);
    }
}
