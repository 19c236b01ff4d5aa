/*
 * Ordered levels from 1 up to 30; no member is 0, so the enum's default value is unnamed.
 */
namespace GARDETOR.Common.Core.Data {
	public enum MementoSerializationLevel {
		Desirialized = 1,
		Necessary = 2,
		Minimal = 10,
		Standard = 20,
		Maximum = 30
	}
}
