/*
 * Declares attributes that tag classes and properties for inclusion in or exclusion from a
 * memento, and each holds only what its constructor receives. AWorkspaceDump marks DatasetNames
 * with MementoDataToInclude and IndexerRepresentation.
 */
namespace GARDETOR.Common.Core.Data
{
	using System;

	/// <summary>
	/// AllowMultiple lets a class exclude several indexer representations.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, Inherited = true, AllowMultiple = true )]
	public class ExcludeIndexerRepresentationFromMemento : Attribute
	{
		/// <summary>
		/// Names one indexer representation property to leave out; a class excluding several uses
		/// one attribute per name.
		/// </summary>
		public string IndexerRepresentationPropertyName { get; }

		public ExcludeIndexerRepresentationFromMemento( string indexerRepresentationPropertyName )
		{
			IndexerRepresentationPropertyName = indexerRepresentationPropertyName;
		}
	}

	[AttributeUsage( AttributeTargets.Property, Inherited = true, AllowMultiple = false )]
	public class MementoDataToInclude : Attribute
	{
		public enum IncludeReason : int
		{
			/// <summary>
			/// Zero is the enum default, so an unset reason reads as undefined.
			/// </summary>
			undefined = 0,
			IndexerRepresentation = 1,
			AuxiliaryData = 2
		}

		public IncludeReason Reason { get; }

		public MementoDataToInclude( IncludeReason reason )
		{
			Reason = reason;
		}
	}

	[AttributeUsage( AttributeTargets.Property, Inherited = true, AllowMultiple = false )]
	public class MementoDataToExclude : Attribute
	{
		/// <summary>
		/// This enum is separate from ExcludeFromMemento.ExcludeReason: RedundantInformation is 1
		/// here but 3 there, so the two do not match by number.
		/// </summary>
		public enum ExcludeReason : int
		{
			undefined = 0,
			RedundantInformation = 1
		}

		public ExcludeReason Reason { get; }

		public MementoDataToExclude( ExcludeReason reason )
		{
			Reason = reason;
		}
	}

	[AttributeUsage( AttributeTargets.Property, Inherited = true, AllowMultiple = false )]
	public class IncludeInMemento : Attribute
	{
		public MementoSerializationLevel Level { get; }

		/// <summary>
		/// Standard matches the default level of AMemento.
		/// </summary>
		public IncludeInMemento()
		{
			Level = MementoSerializationLevel.Standard;
		}

		public IncludeInMemento( MementoSerializationLevel level )
		{
			Level = level;
		}
	}

	/// <summary>
	/// Marks a property to leave out of the memento; the reason is recorded only for documentation
	/// and is not exposed.
	/// </summary>
	[AttributeUsage( AttributeTargets.Property, Inherited = true, AllowMultiple = false )]
	public class ExcludeFromMemento : Attribute
	{
		public enum ExcludeReason : int
		{
			undefined = 0,
			AvoidCycles = 1,
			NoContentJustMeta = 2,
			RedundantInformation = 3,
			CalculatedInformation = 4
		}

		private ExcludeReason _excludeReason;

		public ExcludeFromMemento() : this( ExcludeReason.undefined )
		{
		}

		public ExcludeFromMemento( ExcludeReason excludeReason )
		{
			_excludeReason = excludeReason;
		}
	}
}
