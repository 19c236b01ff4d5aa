namespace GARDETOR.Common.Database.Resources
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Classe de recursos fortemente tipada com as mensagens de exceção
	/// </summary>
	[GeneratedCode ("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[DebuggerNonUserCode]
	public class Exceptions
	{
		static ResourceManager resourceMan;

		static CultureInfo resourceCulture;

		internal Exceptions ()
		{
		}

		/// <summary>
		/// Gerenciador de recursos desta classe
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if ( resourceMan == null )
				{
					resourceMan = new ResourceManager ("GARDETOR.Common.Database.Resources.Exceptions", typeof (Exceptions).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Cultura usada na busca dos recursos
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		/// <summary>
		/// Mensagem de nome de coluna duplicado
		/// </summary>
		public static string ColumnNameErrorDuplicated
		{
			get
			{
				return ResourceManager.GetString ("ColumnNameErrorDuplicated", resourceCulture);
			}
		}

		/// <summary>
		/// Mensagem de caractere inválido no nome da coluna
		/// </summary>
		public static string ColumnNameErrorInvalidCharacter
		{
			get
			{
				return ResourceManager.GetString ("ColumnNameErrorInvalidCharacter", resourceCulture);
			}
		}

		/// <summary>
		/// Mensagem de comprimento inválido do nome da coluna
		/// </summary>
		public static string ColumnNameErrorInvalidNameLength
		{
			get
			{
				return ResourceManager.GetString ("ColumnNameErrorInvalidNameLength", resourceCulture);
			}
		}

		/// <summary>
		/// Prefixo das mensagens de erro de nome de coluna
		/// </summary>
		public static string ColumnNameErrorPrefix
		{
			get
			{
				return ResourceManager.GetString ("ColumnNameErrorPrefix", resourceCulture);
			}
		}

		/// <summary>
		/// Mensagem de nome de coluna que é palavra reservada do SQL
		/// </summary>
		public static string ColumnNameErrorReservedSQLWord
		{
			get
			{
				return ResourceManager.GetString ("ColumnNameErrorReservedSQLWord", resourceCulture);
			}
		}

		/// <summary>
		/// Sufixo das mensagens de erro de nome de coluna
		/// </summary>
		public static string ColumnNameErrorSuffix
		{
			get
			{
				return ResourceManager.GetString ("ColumnNameErrorSuffix", resourceCulture);
			}
		}

		/// <summary>
		/// Mensagem de erro desconhecido no nome da coluna
		/// </summary>
		public static string ColumnNameErrorUnknown
		{
			get
			{
				return ResourceManager.GetString ("ColumnNameErrorUnknown", resourceCulture);
			}
		}

		/// <summary>
		/// Mensagem da exceção de coluna duplicada
		/// </summary>
		public static string DuplicatedColumnNameException
		{
			get
			{
				return ResourceManager.GetString ("DuplicatedColumnNameException", resourceCulture);
			}
		}

		/// <summary>
		/// Mensagem da exceção de schema de tabela inválido
		/// </summary>
		public static string InvalidTableSchemaException
		{
			get
			{
				return ResourceManager.GetString ("InvalidTableSchemaException", resourceCulture);
			}
		}
	}
}
