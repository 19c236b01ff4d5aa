namespace GARDETOR.Common.Database.Schema
{
	using GARDETOR.Common.Core.Security;

	/// <summary>
	/// Classe com as informações de perfis de acesso à tabela
	/// </summary>
	public class ColumnSchemaValueSecurityAccess : IColumnSchemaValueSecurityAccess
	{
		/// <summary>
		/// Cria uma instância desta classe
		/// </summary>
		/// <param name="readAccess">Perfil de usuário que possui acesso de leitura as informações da tabela</param>
		/// <param name="writeAccess">Perfil de usuário que possui acesso de escrita as informações da tabela</param>
		public ColumnSchemaValueSecurityAccess (UserRole readAccess, UserRole writeAccess)
		{
			// Both roles are fixed at construction; there are no setters, so the access rules of
			// an instance cannot change afterwards.
			this.ReadAccess = readAccess;
			this.WriteAccess = writeAccess;
		}

		#region IColumnSchemaValueSecurityAccess Members

		/// <summary>
		/// Perfil de usuário que possui acesso de leitura as informações da tabela
		/// </summary>
		public UserRole ReadAccess
		{
			get;
		}

		/// <summary>
		/// Perfil de usuário que possui acesso de escrita as informações da tabela
		/// </summary>
		public UserRole WriteAccess
		{
			get;
		}

		#endregion
	}
}
