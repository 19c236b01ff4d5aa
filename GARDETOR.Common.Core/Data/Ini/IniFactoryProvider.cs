using System.Globalization;
using GARDETOR.Common.Core.Data;


namespace GARDETOR.Common.Core.Data.Ini
{
	/// <summary>
	/// Stellt je Ländereinstellung eine <see cref="IIniFactory"/> bereit.
	/// </summary>
	internal class IniFactoryProvider : ACultureSpecificProvider<IIniFactory>
	{

		#region ACultureSpecificProvider

		/// <summary>
		/// Erzeugt eine <see cref="IIniFactory"/> für die gegebenen Ländereinstellungen.
		/// </summary>
		/// <param name="cultureInfo">Ländereinstellungen.</param>
		/// <returns>Die neue Factory.</returns>
		protected override IIniFactory CreateCultureSpecific(CultureInfo cultureInfo)
		{
			// The base provider decides whether factories are reused for each culture. This method
			// only creates them.
			return new IniFactory(cultureInfo);
		} // CreateCultureSpecific(…)

		#endregion ACultureSpecificProvider
	}
}
