using System;

namespace melveLia.pProject
{
    /// <summary>
    ///     A project: its extensions (GetObject) and its modified state, which counts touches
    ///     against the touches at the last save.
    /// </summary>
    public interface IProject : IDisposable
    {
        event EventHandler TouchChanged;

        int TouchCount { get; }

        int LastSaveTouchCount { get; }

        object GetObject(Type objectType);

        void Touch();

        void Saved();
    }
}
