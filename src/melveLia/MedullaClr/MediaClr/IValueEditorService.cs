namespace melveLia.MedullaClr.MediaClr
{
	using System;

	/// <summary>
	/// Edits one value (e.g. an effect parameter at the current keyframe). The value has a type id
	/// (a ValueItem.Type_* or MediaParam.ValueType_* id); a reader asks Contains for the type it
	/// understands before it reads or writes.
	/// </summary>
	public interface IValueEditorService
	{
		/// <summary>True when the edited value is of the type.</summary>
		bool Contains(Guid valueType);

		/// <summary>The edited value when it is of the type, else null.</summary>
		object GetValue(Guid valueType);

		/// <summary>Sets the edited value and its type.</summary>
		void SetValue(Guid valueType, object value);

		/// <summary>Counts the changes of the value, so a view can tell whether to read it again.</summary>
		uint ModifyCount { get; }
	}
}
