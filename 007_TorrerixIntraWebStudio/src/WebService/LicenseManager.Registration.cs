using System;

namespace Torrerix.IntraWeb.Studio.WebService
{
  internal partial class LicenseManager
  {
    // The registration the client shows, built from the licence as it stands.
    internal static RegistrationInfo azd
    {
      get
      {
        Reload();
        RegistrationInfo info = new RegistrationInfo();
        info.Name_Company = company;
        info.Name_Developer = licensee;
        info.Email_Developer = contact;
        info.Edition = edition.ToString();
        info.SerialNo = licenseId;
        info.MaxUserCount = seatCount;
        info.MaxWebsiteCount = -1;
        info.MaxDocCount = -1;
        info.MaxLanguageCount = -1;
        info.DaysUntilExpired = licenseLoaded ? -1 : GetRemainingDays();
        info.LicenseMessage = statusMessage;
        info.UpgradesUntil = upgradesDate;
        info.UpgradeBuild = "";
        info.UpgradeUrl = "";
        return info;
      }
    }

    internal static String LicenseId
    {
      get
      {
        EnsureLoaded();
        return licenseId;
      }
    }
  }

  // The licence check the back end runs before it lets a user in.
  internal class AZP
  {
    internal static void Check()
    {
      LicenseManager.Reload();
      if (LicenseManager.IsExpired())
        throw new FatalLicenseException(LicenseManager.StatusMessage);
      if (LicenseManager.LicenseEdition == LicenseEdition.Invalid)
        throw new LicenseException(LicenseManager.StatusMessage);
    }

    internal static bool iwp_product()
    {
      return LicenseManager.IsLicenseLoaded();
    }

    internal static bool iws_eval()
    {
      return LicenseManager.IsExpired();
    }

    internal static String SerialNo
    {
      get { return LicenseManager.LicenseId; }
    }

    internal static LicenseEdition Product
    {
      get { return LicenseManager.LicenseEdition; }
    }
  }

  // Licence keys: the licence is the signed reginfo.xml that LicenseManager checks; no key is
  // made or taken here, and nothing in the program calls these.
  internal class LicenseKey
  {
    internal static RegistrationInfo ValidateKey(String key)
    {
      throw new NotSupportedException("Licence keys are not taken; register with a signed reginfo.xml.");
    }

    internal static String CreateKey()
    {
      throw new NotSupportedException("Licence keys are not made.");
    }
  }

  internal class FastCache
  {
    internal static RegistrationInfo RegInfo
    {
      get { return LicenseManager.azd; }
    }
  }
}
