// Stand-in for the Infralution licensing library, which no package registry serves. It grants no
// licence: every request is refused, at run time and at design time.
namespace Infralution.Licensing
{
	using System;
	using System.ComponentModel;

	public class EncryptedLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance, "No licence is granted for " + type.FullName + ".");
			return null;
		}
	}
}
