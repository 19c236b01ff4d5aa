namespace GARDETOR.Common.Core.Data {
	/// <summary>
	/// Selects the binary or text encoding for streams.
	/// </summary>
	public enum StreamManipulatorFormat {
		/// <summary>
		/// The data coming from/going to the stream is saved in it's original format (1:1, non-human readable)
		/// </summary>
		Binary,
		/// <summary>
		/// The data coming from/going to the stream is converted to/from human readable format
		/// </summary>
		Xml
	}
}
