/*
 * Loads and checks the product's registration file, reginfo.xml beside the application, and
 * exposes its values through static properties. Each getter calls EnsureLoaded, which runs Reload
 * until the isLoaded flag is set and again after Invalidate clears it. Reload resets every field
 * to evaluation defaults. It then treats a missing file as Personal, and otherwise reads the file
 * through LoadRegistration only when VerifySignature accepts its XML signature. After that it sets
 * StatusMessage from IsExpired and the edition. SaveRegistration writes or deletes the file and
 * forces this sequence to run again.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Xml.XPath;
using Torrerix.IntraWeb.Studio.com.torrerix.apps;

namespace Torrerix.IntraWeb.Studio.WebService
{
  internal partial class LicenseManager
  {
    /// <summary>
    /// Fixed once per process from the application base directory; VerifySignature,
    /// LoadRegistration, Reload and SaveRegistration all use this same file.
    /// </summary>
    private static String regFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reginfo.xml");
    /// <summary>
    /// Guards Reload's reset-and-load block; it is set before loading begins, so a failed load is
    /// not retried until Invalidate clears it.
    /// </summary>
    private static bool isLoaded = false;
    private static String company;
    private static String editionName;
    private static bool isTrial;
    private static String licenseId;
    private static String licensee;
    private static LicenseEdition edition;
    private static String contact;
    private static int seatCount;
    private static int majorVersionLimit;
    private static int minorVersionLimit;
    private static int serverLimit;
    private static bool commercialUse;
    /// <summary>
    /// Set only when LoadRegistration reaches its end without an exception; IsExpired skips the
    /// trial window whenever it is true.
    /// </summary>
    private static bool licenseLoaded;
    private static DateTime upgradesDate;
    /// <summary>
    /// Stays empty unless Reload finds the copy expired or the edition invalid.
    /// </summary>
    private static String statusMessage = "";

    public static String Company
    {
      get
      {
        EnsureLoaded();
        return company;
      }
    }

    internal static String EditionName
    {
      get
      {
        EnsureLoaded();
        return editionName;
      }
    }

    internal static LicenseEdition LicenseEdition
    {
      get
      {
        EnsureLoaded();
        return edition;
      }
    }

    internal static int SeatCount
    {
      get
      {
        EnsureLoaded();
        return seatCount;
      }
    }

    internal static int MajorVersionLimit
    {
      get
      {
        EnsureLoaded();
        return majorVersionLimit;
      }
    }

    internal static int MinorVersionLimit
    {
      get
      {
        EnsureLoaded();
        return minorVersionLimit;
      }
    }

    internal static bool IsTrial
    {
      get
      {
        EnsureLoaded();
        return isTrial;
      }
    }

    internal static String StatusMessage
    {
      get
      {
        EnsureLoaded();
        return statusMessage;
      }
    }

    /// <summary>
    /// Checks the registration file's XML signature against an RSA public key read as XML text from
    /// an embedded resource. A missing resource, a missing signature element or any parse failure
    /// returns false rather than throwing.
    /// </summary>
    private static bool VerifySignature()
    {
      Stream str1;
      String value1;
      XmlDocument doc1;
      SignedXml signedXml1;
      XmlNode node1;

      try
      {
        str1 = null;
        value1 = "";
        try
        {
          str1 = Assembly.GetCallingAssembly().GetManifestResourceStream(c57a6315d050c928.dd0a22b50fc46e2f("", 728622236));
          StreamReader sr = new StreamReader(str1);
          value1 = sr.ReadToEnd();
          sr.Close();
        }
        catch (Exception)
        {
          return false;
        }

        RSACryptoServiceProvider rsaKey = new RSACryptoServiceProvider();
        do
        {
          rsaKey.FromXmlString(value1);

          doc1 = new XmlDocument();
          // With no resolver, loading does not fetch external DTDs or entities referenced by the
          // file.
          doc1.XmlResolver = null;
          doc1.Load(regFile);
          signedXml1 = new SignedXml(doc1);
          try
          {
            // Takes the first element with this tag name and namespace; an empty match gives null
            // from the indexer, which the check below turns into false.
            node1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 592398751), c57a6315d050c928.dd0a22b50fc46e2f("", 1661745003))[0];
            if (node1 == null)
              return false;

            signedXml1.LoadXml((XmlElement)node1);
          }
          catch
          {
            return false;
          }

        } while (false);

        // CheckSignature validates both the signed references and the signature value, so any
        // change to the signed content makes this false.
        if (signedXml1.CheckSignature(rsaKey))
          return true;
        else
          return false;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// One keyword, compared in lower case, becomes the sentinel -1; any other text goes to
    /// int.Parse, which throws on non-numeric text and so sends LoadRegistration to its catch
    /// block.
    /// </summary>
    private static int ParseLimit(String value1)
    {
      if (value1.ToLower() == c57a6315d050c928.dd0a22b50fc46e2f("", 1962430083))
        return -1;
      else
        return int.Parse(value1);
    }

    /// <summary>
    /// Compares a version limit of one, two or three parts with the executing assembly's version.
    /// For example, "3.2" against assembly 3.1 has equal majors and 2 &gt;= 1, so it is true; "3"
    /// against 4.x is false. Four or more parts return false.
    /// </summary>
    private static bool IsVersionCovered(String value1)
    {
      String[] ls = value1.Split(c57a6315d050c928.dd0a22b50fc46e2f("", 1503935411).ToCharArray());

      if (ls.Length == 1)
      {
        int i1 = int.Parse(ls[0]);
        int i2 = Assembly.GetExecutingAssembly().GetName().Version.Major;
        return i1 >= i2;
      }

      if (ls.Length == 2)
      {
        int i3 = int.Parse(ls[0]);
        int i4 = Assembly.GetExecutingAssembly().GetName().Version.Major;
        int i5 = int.Parse(ls[1]);
        int i6 = Assembly.GetExecutingAssembly().GetName().Version.Minor;

        return i3 > i4 || (i3 == i4 && i5 >= i6);
      }

      if (ls.Length != 3)
        return false;

      int i7 = int.Parse(ls[0]);
      int i8 = Assembly.GetExecutingAssembly().GetName().Version.Major;
      int i9 = int.Parse(ls[1]);
      int i10 = Assembly.GetExecutingAssembly().GetName().Version.Minor;
      int i11 = int.Parse(ls[2]);
      int i12 = Assembly.GetExecutingAssembly().GetName().Version.Build;

      // Ordered comparison: a higher major wins, a lower one loses, and only equal majors go on to
      // minor and then build.
      if (i7 > i8)
        return true;
      if (i7 != i8)
        return false;

      if (i9 > i10)
        return true;
      if (i9 != i10)
        return false;

      return i11 >= i12;
    }

    /// <summary>
    /// Edition values not listed here, such as Invalid, leave every field unchanged.
    /// </summary>
    private static void ApplyEditionDefaults(LicenseEdition value1)
    {
      switch (value1)
      {
        case LicenseEdition.Professional:
          isTrial = false;
          seatCount = -1;
          majorVersionLimit = -1;
          minorVersionLimit = 2;
          serverLimit = 1;
          commercialUse = true;
          break;

        case LicenseEdition.Business:
          isTrial = false;
          seatCount = -1;
          majorVersionLimit = -1;
          minorVersionLimit = -1;
          serverLimit = -1;
          commercialUse = true;
          break;

        case LicenseEdition.Personal:
          isTrial = false;
          seatCount = 1;
          majorVersionLimit = -1;
          minorVersionLimit = 1;
          serverLimit = 1;
          commercialUse = false;
          break;
      }
    }

    /// <summary>
    /// Reads each field from the first element with its name; a missing optional element keeps the
    /// value Reload set. The edition element is required and must match a listed identifier,
    /// otherwise the edition becomes Invalid and later elements are not read. Any exception, such
    /// as a bad date or limit, also sets Invalid, but fields already assigned keep their values.
    /// </summary>
    private static void LoadRegistration()
    {
      System.Xml.XmlDocument doc1 = new System.Xml.XmlDocument();
      doc1.XmlResolver = null;
      try
      {
        doc1.Load(regFile);
        XmlNodeList nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 1704727635));
        if (nodes1.Count > 0)
        {
          company = nodes1.Item(0).InnerText;
        }

        nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 11737377));
        if (nodes1.Count > 0)
        {
          contact = nodes1.Item(0).InnerText;
        }

        nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 466040232));
        if (nodes1.Count > 0)
        {
          XmlNode node1 = nodes1.Item(0);
          licensee = node1.InnerText;
        }

        nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 2143923476));
        if (nodes1.Count > 0)
        {
          editionName = nodes1.Item(0).InnerText;
        }

        nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 373463217));
        if (nodes1.Count > 0)
        {
          licenseId = nodes1.Item(0).InnerText;
        }

        nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 255805270));
        if (nodes1.Count <= 0)
        {
          edition = LicenseEdition.Invalid;
          return;
        }

        String value1 = nodes1.Item(0).InnerText;

        // Matching is exact and case-sensitive; two identifiers map to Professional and two to
        // Business.
        if (value1 == "Studio.Personal")
        {
          edition = LicenseEdition.Personal;
        }
        else
        {
          if (value1 == "Studio.Desktop" || value1 == "Studio.Professional")
          {
            edition = LicenseEdition.Professional;
          }
          else
          {
            if (value1 == "Studio.Enterprise" || value1 == "Studio.Business")
            {
              edition = LicenseEdition.Business;
            }
            else
            {
              edition = LicenseEdition.Invalid;
              return;
            }
          }
        }

        // If this element is missing, no upgrade check is made.
        nodes1 = doc1.GetElementsByTagName("upgrades");
        if (nodes1.Count > 0)
        {
          // Date format = YYYYMMDD
          String value2 = nodes1.Item(0).InnerText;

          // Only Personal may leave the date empty. An empty date for any other edition makes
          // ParseExact throw, and the catch marks the edition Invalid.
          if (edition == LicenseEdition.Personal && value2 == "")
          {
            upgradesDate = DateTime.MinValue;
          }
          else
          {
            upgradesDate = DateTime.ParseExact(value2, "yyyyMMdd", null);

            // The build number counts days from the base date, so build 10 gives ten days after
            // it. An upgrade date before that day does not cover this build.
            DateTime verDate = new DateTime(2000, 1, 1);
            verDate = verDate.AddDays(Assembly.GetExecutingAssembly().GetName().Version.Build);
            if (upgradesDate.Date < verDate.Date)
            {
              edition = LicenseEdition.Invalid;
              return;
            }
          }
        }

        // Runs after the edition checks and before the limit elements, so limits in the file
        // replace these defaults.
        ApplyEditionDefaults(edition);

        nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 904036119));
        if (nodes1.Count > 0)
        {
          seatCount = ParseLimit(nodes1.Item(0).InnerText);
        }

        nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 999607384));
        if (nodes1.Count > 0)
        {
          majorVersionLimit = ParseLimit(nodes1.Item(0).InnerText);
        }

        nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 25915002));
        if (nodes1.Count > 0)
        {
          minorVersionLimit = ParseLimit(nodes1.Item(0).InnerText);
        }

        nodes1 = doc1.GetElementsByTagName(c57a6315d050c928.dd0a22b50fc46e2f("", 483042843));
        if (nodes1.Count > 0)
        {
          serverLimit = ParseLimit(nodes1.Item(0).InnerText);
        }

        licenseLoaded = true;
      }
      catch
      {
        edition = LicenseEdition.Invalid;
      }
    }

    /// <summary>
    /// Null or empty text deletes the file; any other text overwrites it completely. The cache is
    /// then dropped and reloaded at once, so the properties show the new file.
    /// </summary>
    internal static RegistrationInfo SaveRegistration(String value1)
    {
      if (value1 == null || value1 == "")
      {
        if (File.Exists(regFile))
          File.Delete(regFile);
      }
      else
      {
        StreamWriter sw = new StreamWriter
            (regFile, false);
        sw.Write(value1);
        sw.Flush();
        sw.Close();
      }

      Invalidate();
      Reload();

      return azd;
    }

    internal static String GetEmptyText()
    {
      return "";
    }

    internal static bool IsLicenseLoaded()
    {
      return licenseLoaded;
    }

    /// <summary>
    /// Counts the days left in a window of one calendar month from the creation date. For example,
    /// if the date was ten days ago in a 31-day month, lastDate is 21 days ahead and the result is
    /// 21. Once the window has passed the result is 0.
    /// </summary>
    private static int GetRemainingDays()
    {
      DateTime createData;
      DateTime installData;
      DateTime expireData;

      WDMBase.GetLicenseCreationDate(out createData);

      // Valid for 1 month after creation
      DateTime lastDate = createData.Date.AddMonths(1);
      if (lastDate < DateTime.Now.Date)
        return 0;

      // When these dates are available, the window also ends one month after installData, an
      // expireData later than today gives 0, and a creation date after installData makes the
      // install window the one counted.
      if (WDMBase.GetLicenseCreationDateModificationDate(out installData, out expireData))
      {
        DateTime installLastDate = installData.Date.AddMonths(1);
        if (installLastDate < DateTime.Now.Date)
          return 0;

        if (expireData.Date > DateTime.Now.Date)
          return 0;

        if (createData.Date > installData.Date)
          return (installLastDate - DateTime.Now.Date).Days;
      }

      return (lastDate - DateTime.Now.Date).Days;
    }

    /// <summary>
    /// A fully loaded license never counts as expired here; without one, the trial window decides.
    /// </summary>
    internal static bool IsExpired()
    {
      if (IsLicenseLoaded())
        return false;

      return (GetRemainingDays() <= 0);
    }

    /// <summary>
    /// Loads on first access; later calls leave the file alone until Invalidate.
    /// </summary>
    private static void EnsureLoaded()
    {
      if (!isLoaded)
        Reload();
    }

    /// <summary>
    /// The reset block runs only while isLoaded is false, but the expiry and status checks below
    /// run on every call. Exceptions during loading are swallowed, and the edition stays at
    /// whatever value it had reached.
    /// </summary>
    internal static void Reload()
    {
      try
      {
        if (!isLoaded)
        {
          isLoaded = true;
          edition = LicenseEdition.Invalid;
          company = "";
          editionName = "evaluation";
          isTrial = false;
          seatCount = -1;
          majorVersionLimit = -1;
          minorVersionLimit = -1;
          serverLimit = -1;
          statusMessage = "";
          licenseLoaded = false;

          // A missing file is not an error: the copy runs as Personal with its defaults and is
          // still subject to the expiry check.
          if (!System.IO.File.Exists(regFile))
          {
            edition = LicenseEdition.Personal;
            ApplyEditionDefaults(edition);
          }
          else
          {
            // If the signature does not verify, the edition stays Invalid from the reset above.
            if (VerifySignature())
              LoadRegistration();
          }
        }
      }
      catch (Exception)
      {
      }

      // An expired copy sets its message and returns before the edition checks, leaving the
      // edition as loaded.
      if (IsExpired())
      {
        statusMessage = "Your copy has expired, you'll need to buy a licence in order to continue to use this product.";
        return;
      }

      if (edition != LicenseEdition.Personal)
        edition = LicenseEdition.Invalid;

      if (edition == LicenseEdition.Invalid)
        statusMessage = c57a6315d050c928.dd0a22b50fc46e2f("", 1444458718);
    }

    /// <summary>
    /// Only clears the flag; nothing reloads until a property getter or Reload is next called.
    /// </summary>
    internal static void Invalidate()
    {
      isLoaded = false;
    }
  }
}
