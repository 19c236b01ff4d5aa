/*
 * Object that snapshots its state into a memento, given the meta-information lookup table, and
 * restores its state from one.
 */
namespace GARDETOR.Common.Core.Data {
	public interface IMementoOriginator {
		IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable);
		void SetMemento(IMemento memento);
	}
}
