using System;

namespace melveLia.pProject
{
    /// <summary>
    ///     A project extension that keeps one unit per item of the project, indexed by the item's
    ///     id.
    /// </summary>
    public interface IProjectExtensionUnits
    {
        object GetUnit(Guid id, bool create);

        bool ContainsUnit(Guid id);

        void SetUnit(Guid id, object unit);
    }
}
