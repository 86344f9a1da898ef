/*
 * Exposes the invariant culture as a static field for shared use.
 */
using System.Globalization;

namespace RestSharp.Contrib
{
internal class Helpers
	{
		public static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;

		public Helpers ()
		{
		}
	}
}
