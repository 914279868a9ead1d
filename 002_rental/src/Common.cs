using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxraFen.Database;
using System.Data;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using memdb.controls;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using static memdb.main;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI.PivotGrid;
using DevExpress.XtraPrinting;
using rental.General;
using DevExpress.XtraVerticalGrid;
using IxraFen.Security;
using IxraFen.Language;
using rental.Master;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Message = IxraFen.General.Message;

namespace rental
{
  public static class Common
  {
    //----------------------------------------------------------------------
    public static String HDKey = "";
    public static String RegisterKey = @"Software\memdb\memfeeaccount\";
    public static int MaxUser = 2;
    public static bool IsRegistered = false;
    public static bool IsAdmin()
    {
      // Admin status depends only on the login name, compared without regard to case.
      return (String.Compare(Common.LoginUser.Login, "admin", true) == 0);
    }

    public static bool IsDesigner()
    {
      // Designer mode needs all four: id -1, the system flag, login "admin" and name "designer".
      if (LoginUser.ID == -1 && LoginUser.IsSystem && String.Compare(LoginUser.Login, "admin", true) == 0 && String.Compare(LoginUser.Name, "designer", true) == 0)
        return true;
      return false;
    }

    //----------------------------------------------------------------------
    public static int PingSeconds = 300;
    //----------------------------------------------------------------------
    public static DBController DBController = null;
    public static User LoginUser = null;
    public static List<String> LoginUserSecurity = new List<string>();
    public static Dictionary<String, String> CheckedKeyList = new Dictionary<string, string>();
    public static Font ControlFont = new System.Drawing.Font("Tahoma", 12);
    public static String PriceFormat = "n0";
    public static int PriceDecimal = 0;
    public static String NumberFormat = "f0";
    public static String DateFormat = "yyyy/MM/dd";
    public static Color GridHighlight = Color.FromArgb(234, 234, 234);
    public static int InvoiceMaxNo = 9999;
    public static int StatementMaxNo = 9999999;
    public static int PaymentMaxNo = 9999999;
    public static DateTime SystemLastDate = new DateTime(2199, 12, 31);
    public static DateTime SystemStartDate = new DateTime(1900, 1, 1);
    public static Dictionary<String, Form> OpenFormList = new Dictionary<string, Form>();
    //----------------------------------------------------------------------
    public static bool InitConnection()
    {
      bool tSuccess = false;
      DatabaseInfo tInfo = GetDatabaseInfo();
      if (String.IsNullOrEmpty(tInfo.Server))
        return false;
      if (String.IsNullOrEmpty(tInfo.Database))
        return false;
      if (!String.IsNullOrEmpty(tInfo.Type))
      {
        DBController tDBController = new DBController();
        tDBController.Init(tInfo);
        try
        {
          // The connection is opened and disposed at once only as a probe. The controller is
          // published to the static field only after this succeeds, so a failed open leaves
          // DBController unchanged.
          using (tDBController.Open())
          {
          }
          DBController = tDBController;
          tSuccess = true;
          //================================================
          MultiLanguage.LoadLanguage(DBController);
          //================================================
          MultiLanguage.OnMissingLanguage += ((pItem) =>
          {
            // Missing keys are stored only while the current language is "en" and the key is not
            // already cached; the cache entry is added only after the insert succeeds.
            if (DBController != null && MultiLanguage.GetCurrentCode() == "en" && !MultiLanguage.LanguageCollection.ContainsKey(pItem.Key))
            {
              // ReplaceSqlQuote doubles single quotes in each string argument so they fit inside
              // the quoted SQL literals.
              String tSql = String.Format("insert into Language (LNG_Key, LNG_Code, LNG_String1, LNG_String2, LNG_String3) values ('{0}','{1}','{2}','{3}','{4}')", Common.ReplaceSqlQuote(pItem.Key, MultiLanguage.GetCurrentCode(), pItem.Value, "", ""));
              if (DBController.ExecuteQuery(tSql))
              {
                MultiLanguage.LanguageCollection[pItem.Key] = pItem.Value;
              }
            }
          });
          //================================================
          tSuccess = true;
        }
        catch (Exception)
        {
        }
      }
      return tSuccess;
    }

    public static DatabaseInfo GetDatabaseInfo()
    {
      DatabaseInfo tInfo = new DatabaseInfo();
      // The INI "db" entry picks the source: "mssql" reads registry values that INI keys can
      // override, "request" takes the server only from the INI, and anything else (or no entry)
      // uses the VistaDB file beside the executable.
      if (INIFile.ContainsKey("db"))
      {
        if (String.Compare(INIFile["db"], "mssql", true) == 0)
        {
          tInfo.Type = GetRegisterValue("Database", "Type", DatabaseType.MSSql.ToString());
          tInfo.Server = GetRegisterValue("Database", "Server", @"localhost\sqlexpress");
          if (INIFile.ContainsKey("server")) tInfo.Server = INIFile["server"];
          tInfo.Database = GetRegisterValue("Database", "Database", @"memdb_feemembership");
          tInfo.User = GetRegisterValue("Database", "User", "sa");
          tInfo.Password = GetRegisterValue("Database", "Password", "<DB_PASSWORD>");
          if (INIFile.ContainsKey("database")) tInfo.Database = INIFile["database"];
          if (INIFile.ContainsKey("user")) tInfo.User = INIFile["user"];
          if (INIFile.ContainsKey("pass")) tInfo.Password = INIFile["pass"];
          // "enpass" is checked after "pass", so when both are present the decrypted value wins.
          if (INIFile.ContainsKey("enpass")) tInfo.Password = DecryptString(INIFile["enpass"], getPKey());
        }
        else if (String.Compare(INIFile["db"], "request", true) == 0)
        {
          tInfo.Type = GetRegisterValue("Database", "Type", DatabaseType.MSSql.ToString());
          // With no "server" INI key the server stays empty, and InitConnection then returns
          // false.
          if (INIFile.ContainsKey("server")) tInfo.Server = INIFile["server"];
          tInfo.Database = GetRegisterValue("Database", "Database", @"memdb_feemembership");
          tInfo.User = GetRegisterValue("Database", "User", "sa");
          tInfo.Password = GetRegisterValue("Database", "Password", "<DB_PASSWORD>");
        }
        else
        {
          tInfo.Type = DatabaseType.VistaDB.ToString();
          tInfo.Server = GetAppPath("memdbfee.vdb3");
          tInfo.Database = "memdb_feemembership";
          tInfo.User = "";
          tInfo.Password = "";
        }
      }
      else
      {
        tInfo.Type = DatabaseType.VistaDB.ToString();
        tInfo.Server = GetAppPath("memdbfee.vdb3");
        tInfo.Database = "memdb_feemembership";
        tInfo.User = "";
        tInfo.Password = "";
      }
      return tInfo;
    }

    public static void SaveDatabaseInfo(DatabaseInfo pDatabaseInfo)
    {
      SetRegisterValue("Database", "Type", pDatabaseInfo.Type);
      SetRegisterValue("Database", "Server", pDatabaseInfo.Server);
      SetRegisterValue("Database", "Database", pDatabaseInfo.Database);
      SetRegisterValue("Database", "User", pDatabaseInfo.User);
      SetRegisterValue("Database", "Password", pDatabaseInfo.Password);
    }

    public static bool SetRegisterValue(String pGroup, String pKey, String pValue)
    {
      bool tSuccess = false;
      // CreateSubKey opens the key if it already exists and creates it otherwise, under HKCU plus
      // RegisterKey plus the group name.
      RegistryKey tRegKey = Registry.CurrentUser.CreateSubKey(RegisterKey + pGroup);
      if (tRegKey != null)
      {
        tRegKey.SetValue(pKey, pValue);
        tSuccess = true;
      }
      return tSuccess;
    }

    public static String GetRegisterValue(String pGroup, String pKey, String pDefault)
    {
      RegistryKey tRegKey = Registry.CurrentUser.OpenSubKey(RegisterKey + pGroup);
      if (tRegKey != null)
      {
        // If the key exists but the value does not, GetValue returns pDefault, so the default
        // applies in both cases.
        return tRegKey.GetValue(pKey, pDefault).ToString();
      }
      return pDefault;
    }

    public static String GetSetting(String pKey, String pDefault)
    {
      String tValue = DBController.ExecuteScalar<string>(String.Format("select top 1 SET_Value from [Settings] where SET_Key = '{0}'", pKey.Replace("'", "''")));
      // An empty stored value is treated the same as a missing row, so a setting can never hold ""
      // as a meaningful value.
      if (String.IsNullOrEmpty(tValue)) tValue = pDefault;
      return tValue;
    }

    public static T GetSetting<T>(String pKey, T pDefault)
    {
      String tValue = DBController.ExecuteScalar<string>(String.Format("select top 1 SET_Value from [Settings] where SET_Key = '{0}'", pKey.Replace("'", "''")));
      if (String.IsNullOrEmpty(tValue))
        return pDefault;
      try
      {
        // Convert.ChangeType uses the current culture; a value that will not convert falls back to
        // the default rather than throwing.
        return (T)Convert.ChangeType(tValue, typeof(T));
      }
      catch (Exception)
      {
        return pDefault;
      }
    }

    public static bool SetSetting(String pKey, String pValue)
    {
      bool tSuccess = false;
      // SetSetting is count-then-insert-or-update in two separate statements, so duplicate SET_Key
      // rows are possible; the reads take "top 1".
      int tCount = DBController.ExecuteScalar<int>(String.Format("select count(*) from [Settings] where SET_Key = '{0}'", pKey.Replace("'", "''")));
      if (tCount <= 0)
      {
        tSuccess = DBController.ExecuteQuery(String.Format("insert into [Settings] (SET_Key, SET_Value) values ('{0}','{1}')", Common.ReplaceSqlQuote(pKey, pValue)));
      }
      else
      {
        tSuccess = DBController.ExecuteQuery(String.Format("update [Settings] set SET_Value='{1}' where SET_Key='{0}'", Common.ReplaceSqlQuote(pKey, pValue)));
      }
      return tSuccess;
    }

    public static void SetContractCode(int pNumber)
    {
      SetSetting("NextContract", pNumber.ToString("f0"));
    }

    public static String GetContractCode(bool pPeek = false, bool pNoFormat = false)
    {
      int tNo = 0;
      tNo = GetNextNo("NextContract", pPeek, 10000001, 99999999);
      if (pNoFormat)
        return String.Format("{0}", tNo);
      // The number is padded to eight digits after the two-letter prefix. For example, 10000001
      // gives "CO10000001", and a wrapped 1 gives "CO00000001".
      return String.Format("{1}{0:00000000}", tNo, "CO");
    }

    public static void SetCustomerCode(int pNumber)
    {
      SetSetting("NextCustomer", pNumber.ToString("f0"));
    }

    public static String GetCustomerCode(bool pPeek = false, bool pNoFormat = false)
    {
      int tNo = 0;
      tNo = GetNextNo("NextCustomer", pPeek, 10000001, 99999999);
      if (pNoFormat)
        return String.Format("{0}", tNo);
      return String.Format("{1}{0:00000000}", tNo, "CU");
    }

    public static void SetInvoiceCode(long pGroupAutoID, String pNumber)
    {
      int tNo = 0;
      // A non-numeric invoice number is ignored silently and the stored counter stays unchanged.
      if (int.TryParse(pNumber, out tNo))
        SetSetting("NextInvoie" + pGroupAutoID.ToString(), tNo.ToString("f0"));
    }

    public static void SetInvoiceCode(long pGroupAutoID, int pNumber)
    {
      SetSetting("NextInvoie" + pGroupAutoID.ToString(), pNumber.ToString("f0"));
    }

    public static String GetInvoiceCode(long pGroupAutoID, bool pPeek = false, bool pNoFormat = false)
    {
      int tNo = 0;
      // Each account group keeps its own counter under "NextInvoie" plus the group id, so group 3
      // uses "NextInvoie3". The setter overloads must build the same key, spelling included.
      tNo = GetNextNo("NextInvoie" + pGroupAutoID.ToString(), pPeek, 10000001, 99999999);
      if (pNoFormat)
        return String.Format("{0}", tNo);
      return String.Format("{1}{0:00000000}", tNo, GetGroupPrefix(pGroupAutoID));
    }

    public static String GetPaymentCode(bool pPeek = false, bool pNoFormat = false)
    {
      int tNo = 0;
      tNo = GetNextNo("NextPayment", pPeek, 10000001, 99999999);
      if (pNoFormat)
        return String.Format("{0}", tNo);
      return String.Format("{1}{0:00000000}", tNo, "PA");
    }

    public static String GetGLCode(bool pPeek = false, bool pNoFormat = false)
    {
      int tNo = 0;
      tNo = GetNextNo("NextGL", pPeek, 10000001, 99999999);
      if (pNoFormat)
        return String.Format("{0}", tNo);
      return String.Format("{1}{0:00000000}", tNo, "GL");
    }


    public static void SetCustomerEventCode(int pNumber)
    {
      SetSetting("NextCustEvent", pNumber.ToString("f0"));
    }

    public static String GetCustomerEventCode(bool pPeek = false, bool pNoFormat = false)
    {
      int tNo = 0;
      tNo = GetNextNo("NextCustEvent", pPeek, 10000001, 99999999);
      if (pNoFormat)
        return String.Format("{0}", tNo);
      return String.Format("{1}{0:00000000}", tNo, "EV");
    }

    public static String GetDayPeriod(int pYear, int pMonth, int pWeek, int pDay, bool pChinese = false)
    {
      String tPeriod = "";
      if (pYear > 0)
        tPeriod += (String.Format("{0:f0} {1} ", pYear, pChinese ? "年" : "Years"));
      if (pMonth > 0)
        tPeriod += (String.Format("{0:f0} {1} ", pMonth, pChinese ? "月" : "Months"));
      if (pWeek > 0)
        tPeriod += (String.Format("{0:f0} {1} ", pWeek, pChinese ? "週" : "Weeks"));
      if (pDay > 0)
        tPeriod += (String.Format("{0:f0} {1} ", pDay, pChinese ? "日" : "Days"));
      return tPeriod.Trim();
    }

    /// <summary>
    /// Returns the stored number and, unless peeking, writes back the number plus one. The write
    /// lands only while the stored number is still the one read, so two clients calling at once
    /// never receive the same number: the one whose write changes no row reads again.
    /// </summary>
    public static int GetNextNo(String pKey, bool pPeek = false, int pDefault = 1, int pMaxNumber = 99999999)
    {
      int tNo = pDefault;
      try
      {
        String tValue = GetSetting(pKey, pDefault.ToString());
        tNo = Convert.ToInt32(tValue);
        if (!pPeek)
        {
          int tNext = tNo + 1;
          // Past the maximum the counter wraps to 1, not to the default. For example, with
          // pMaxNumber 99999999, the next stored value after 99999999 is 1, and it later formats
          // as "CO00000001".
          if (tNext > pMaxNumber) tNext = 1;
          // A key not stored yet is first written with the number read, so the update below has a
          // row to compare; an empty value reads as the default.
          CommandInfo tAdd = new CommandInfo("insert into [Settings] (SET_Key, SET_Value) select @0, @2 where not exists (select * from [Settings] where SET_Key = @0)", IxraFen.Database.CommandType.ExecuteNonQuery);
          CommandInfo tCmd = new CommandInfo("update [Settings] set SET_Value = @1 where SET_Key = @0 and (SET_Value = @2 or SET_Value = '' or SET_Value is null)", IxraFen.Database.CommandType.ExecuteNonQuery);
          tCmd.AddParameter("@0", DbType.String, pKey);
          tCmd.AddParameter("@1", DbType.String, tNext.ToString());
          tCmd.AddParameter("@2", DbType.String, tValue);
          tAdd.ParameterList = tCmd.ParameterList;
          if (DBController.Execute(new List<CommandInfo> { tAdd, tCmd }) && tCmd.AffectedCount == 0)
            return GetNextNo(pKey, pPeek, pDefault, pMaxNumber);
        }
      }
      catch (Exception)
      {
      }
      return tNo;
    }

    /// <summary>
    /// The array passed in is changed in place and also returned; only string elements are escaped,
    /// and other types pass through unchanged for String.Format.
    /// </summary>
    public static object[] ReplaceSqlQuote(params object[] pObjectList)
    {
      for (int i = 0; i < pObjectList.Length; i++)
      {
        if (pObjectList[i] is String)
          pObjectList[i] = pObjectList[i].ToString().Replace("'", "''");
      }
      return pObjectList;
    }

    public static void ReplaceParameter(String pSql, params object[] pObjectList)
    {
    }

    public static bool CheckSystemParameter(string pKey)
    {
      var query = from arg in Environment.GetCommandLineArgs()
                  where String.Compare(pKey, arg, true) == 0
                  select arg;
      return query.Count() > 0;
    }

    public static Icon ConvertImageToIcon(Image pImage)
    {
      try
      {
        // The icon keeps an HICON made from the bitmap, so disposing the bitmap afterwards does
        // not affect the icon.
        Bitmap tBitmap = new Bitmap(pImage.Clone() as Image);
        Icon tIcon = Icon.FromHandle(tBitmap.GetHicon());
        tBitmap.Dispose();
        return tIcon;
      }
      catch (Exception)
      {
        return null;
      }
    }

    public static DialogResult ShowMessage(String pMessage, Message.MessageType pType)
    {
      return Message.ShowMessage(pMessage, pType, "");
    }

    public static String GetAppPath(String pFile = "")
    {
      FileInfo tInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
      if (String.IsNullOrEmpty(pFile))
        return tInfo.Directory.FullName;
      return Path.Combine(tInfo.Directory.FullName, pFile);
    }

    public static Font GetFont(float pSize, FontStyle pStyle = FontStyle.Regular)
    {
      return new Font(ControlFont.FontFamily, pSize, pStyle);
    }

    public static String FormatDisplay(String pText, DateTime pDateTime)
    {
      String tText = pText;
      tText = tText.Replace("{d}", pDateTime.ToString("dd"));
      tText = tText.Replace("{m}", pDateTime.ToString("MM"));
      tText = tText.Replace("{y}", pDateTime.ToString("yyyy"));
      // "{mm}" gives the month name in English (en-US) and "{MM}" gives it in Chinese (zh-HK).
      // Each single-letter token is replaced before its longer form.
      tText = tText.Replace("{mm}", pDateTime.ToString("MMMM", GetCulture()));
      tText = tText.Replace("{MM}", pDateTime.ToString("MMMM", GetCultureHK()));
      return tText;
    }

    public static bool ShowServerSettingForm()
    {
      bool tSuccess = true;
      return tSuccess;
    }


    /// <summary>
    /// Each check statement is a format string whose {0} becomes the record id, and it must return
    /// a count. The first count above zero blocks the delete with a warning, before the user is
    /// asked to confirm.
    /// </summary>
    public static bool DeleteRecord(String pTable, long pAutoID, params string[] pCheckStatementList)
    {
      bool tSuccess = false;

      bool tContinue = true;
      foreach (String tCheck in pCheckStatementList)
      {
        int tCount = DBController.ExecuteScalar<int>(String.Format(tCheck, pAutoID));
        if (tCount > 0)
        {
          Common.ShowMessage("資料正在使用中，不能刪除！", Message.MessageType.Warning);
          tContinue = false;
          break;
        }
      }
      if (tContinue)
      {
        if (Common.ShowMessage("是否確定刪除記錄？", Message.MessageType.Question) == DialogResult.OK)
        {
          // The table name is placed inside brackets and the row is matched on _auto_id.
          tSuccess = DBController.ExecuteQuery(String.Format("delete from [{0}] where _auto_id = {1}", pTable, pAutoID));
        }
      }
      return tSuccess;
    }


    public static String GetVersion()
    {
      Version tVersion = Assembly.GetEntryAssembly().GetName().Version;
      return String.Format("{0}.{1}.{2}", tVersion.Major, tVersion.Minor, tVersion.Build);
    }

    public static String GetServerType()
    {
      try
      {
        DataTable tTable = DBController.Fill("select (ServerProperty('Edition')) as dataType");
        if (tTable.Rows.Count > 0)
          return " (" + tTable.Rows[0]["dataType"].ToString() + ")";
      }
      catch (Exception)
      {
      }
      return "";
    }

    public static FileVersionInfo GetCurrentFileInfo()
    {
      Assembly tAssembly = Assembly.GetExecutingAssembly();
      FileVersionInfo tInfo = FileVersionInfo.GetVersionInfo(tAssembly.Location);
      return tInfo;
    }

    public static String GetHSTTotalSql(bool pValuOnly)
    {
      if (pValuOnly)
        return "(INS_Qty * INS_Price) * (INS_HST/100)";
      // Both expressions divide INS_HST by the integer 100, so if INS_HST is an integer column,
      // rates below 100 become 0.
      return "(INS_Qty * INS_Price) * (1 + INS_HST/100)";
    }

    public static Decimal GetHST()
    {
      Decimal tHST = 0;
      Decimal.TryParse(Common.GetSetting("HST", "0"), out tHST);
      return tHST;
    }

    public static DateTime GetSystemStartDate()
    {
      DateTime tDate = new DateTime(2000, 1, 1);
      // If parsing fails, TryParse sets tDate to DateTime.MinValue, not to the 2000/01/01
      // initializer.
      DateTime.TryParse(Common.GetSetting("SystemStartDate", "2000/01/01"), out tDate);
      return tDate;
    }

    public static void SetSystemStartDate(DateTime pDate)
    {
      Common.SetSetting("SystemStartDate", pDate.ToString("yyyy/MM/dd"));
    }

    public static void SaveFile(String pFile, String pContent)
    {
      try
      {
        String tPath = GetAppPath(pFile);
        // An existing file is never overwritten; only a missing file is created, and errors are
        // ignored.
        if (!File.Exists(tPath))
          File.WriteAllText(tPath, pContent);
      }
      catch (Exception)
      {
      }
    }

    public static long GetComboID(ListingCommand pCombo, long pDefault = -1)
    {
      if (pCombo.SelectedValue == null) return pDefault;
      return Convert.ToInt64(pCombo.SelectedValue);
    }

    public static long GetComboID(ComboBox pCombo, long pDefault = -1)
    {
      // Only a boxed long is accepted; an int SelectedValue returns the default instead.
      if (pCombo.SelectedValue == null) return pDefault;
      else if (pCombo.SelectedValue is long)
        return Convert.ToInt64(pCombo.SelectedValue);
      else
        return pDefault;
    }


    public static String GetGroupPrefix(long pGroupAutoID)
    {
      return "INV";
    }

    public static String GetGroupCaption(long pGroupAutoID, EventType pType = EventType.Flat)
    {
      DataTable tTable = Common.DBController.Fill(String.Format("select * from AccountGroup where _auto_id = {0}", pGroupAutoID));
      if (tTable.Rows.Count > 0)
      {
        // For car events, group 1 is shown under a fixed caption. The change is made only to the
        // fetched DataTable row and never saved.
        if (pType == EventType.Car && pGroupAutoID == 1)
        {
          tTable.Rows[0]["grp_name"] = "保證金";
        }
        return tTable.Rows[0]["grp_name"].ToString();
      }
      else
      {
        return "一般";
      }
    }

    public static String GetPaidTypeUnit(PaidType pType, bool pIsEnglish)
    {
      switch (pType)
      {
        case PaidType.Daily:
          return pIsEnglish ? "Daily" : "日";
        case PaidType.Monthly:
          return pIsEnglish ? "Monthly" : "月";
        case PaidType.Yearly:
          return pIsEnglish ? "Yearly" : "年";
        default:
          return "";
      }
    }

    public static String GetLockerStatusCaption(LockerStatus pStatus)
    {
      switch (pStatus)
      {
        case LockerStatus.Available:
          return "閒置";
        case LockerStatus.Occupied:
          return "租用中";
        case LockerStatus.Lend:
          return "借用中";
        default:
          return "";
      }
    }

    public static String GetCourseBookMethod(CourseBookMethod pMethod)
    {
      switch (pMethod)
      {
        case CourseBookMethod.Shop:
          return "門市";
        case CourseBookMethod.Web:
          return "網上";
      }
      return "";
    }

    public static String GetPaidTypeCaption(PaidType pType)
    {
      switch (pType)
      {
        case PaidType.Daily:
          return "日租";
        case PaidType.Monthly:
          return "月租";
        case PaidType.Yearly:
          return "年租";
        default:
          return "";
      }
    }

    public static String GetEventCaption(EventType pType)
    {
      switch (pType)
      {
        case EventType.Flat:
          return "迷你倉";
        case EventType.Car:
          return "車輛";
      }
      return "";
    }

    public static String GetGenerateString(EventGenerateType pType)
    {
      switch (pType)
      {
        case EventGenerateType.None:
          return "沒有";
        case EventGenerateType.Daily:
          return "每日";
        case EventGenerateType.Monthly:
          return "每月";
        case EventGenerateType.Yearly:
          return "每年";
        case EventGenerateType.Weekly:
          return "每星期";
        default:
          return "沒有";
      }
    }


    public static String GetCOAPaymentTypeField(COAPaymentType pType)
    {
      switch (pType)
      {
        case COAPaymentType.Mortgage:
          break;
        case COAPaymentType.MortgageInterest:
          break;
        case COAPaymentType.Land:
          return "mor_land";
        case COAPaymentType.Rate:
          return "mor_rate";
        case COAPaymentType.Fee:
          return "mor_fee";
        case COAPaymentType.Insurance:
          break;
        case COAPaymentType.Water:
          break;
        case COAPaymentType.Electric:
          break;
      }
      return "";
    }

    public static String GetCOAPaymentTypeCaption(COAPaymentType pType)
    {
      switch (pType)
      {
        case COAPaymentType.Mortgage:
          break;
        case COAPaymentType.MortgageInterest:
          break;
        case COAPaymentType.Land:
          return "地租";
        case COAPaymentType.Rate:
          return "差餉";
        case COAPaymentType.Fee:
          return "管理費";
        case COAPaymentType.Insurance:
          break;
        case COAPaymentType.Water:
          break;
        case COAPaymentType.Electric:
          break;
      }
      return "";
    }

    public static String GetProductPercentType(ProductPercentType pType)
    {
      switch (pType)
      {
        case ProductPercentType.TotalAmount:
          return "總金額";
        case ProductPercentType.AllMonthAmount:
          return "所有租金金額";
        case ProductPercentType.OneMonthAmount:
          return "單一租金金額";
        default:
          return "";
      }
    }

    public static String GetExpenseType(ExpenseGridControl.ExpenseType pType)
    {
      switch (pType)
      {
        case ExpenseGridControl.ExpenseType.Membership:
          return "會籍";
        case ExpenseGridControl.ExpenseType.Course:
          return "課程";
        case ExpenseGridControl.ExpenseType.Locker:
          return "儲物櫃";
        case ExpenseGridControl.ExpenseType.Product:
          return "貨品";
        default:
          return "";
      }
    }

    public static String GetCourseCalculateType(CourseCalculateType pType, bool pUseNo = false, bool pChinese = true)
    {
      switch (pType)
      {
        case CourseCalculateType.Class:
          if (pChinese)
            return pUseNo ? "堂數" : "堂計";
          else
            return "Classes";
        case CourseCalculateType.Hour:
          if (pChinese)
            return pUseNo ? "時數" : "時計";
          else
            return "Hours";
      }
      return "";
    }

    public static DataTable GetEnumDataTable<T>(String pNameField = "name", Func<T, String> pCaptionEvent = null)
    {
      DataTable tTable = new DataTable();
      tTable.Columns.Add("_auto_id", typeof(long));
      tTable.Columns.Add(pNameField, typeof(string));

      foreach (String tKind in Enum.GetNames(typeof(T)))
      {
        // Each enum member becomes one row: its numeric value goes into _auto_id and its caption
        // into the name column. The caption is the member name unless a callback supplies one.
        T tValue = (T)Enum.Parse(typeof(T), tKind);
        string tCaption = tValue.ToString();
        if (pCaptionEvent != null)
        {
          tCaption = pCaptionEvent.Invoke(tValue);
        }
        tTable.Rows.Add(Convert.ToInt64(tValue), tCaption);
      }
      return tTable;
    }

    public static DataTable GetChartOfAccountKindTable()
    {
      DataTable tTable = new DataTable();
      tTable.Columns.Add("_auto_id", typeof(long));
      tTable.Columns.Add("kind_name", typeof(string));

      foreach (String tKind in Enum.GetNames(typeof(ChartOfAccountKind)))
      {
        ChartOfAccountKind tValue = (ChartOfAccountKind)Enum.Parse(typeof(ChartOfAccountKind), tKind);
        tTable.Rows.Add((Int64)tValue, tValue.ToString());
      }
      return tTable;
    }

    public static String GetLocalIPAddress()
    {
      IPHostEntry host;
      host = Dns.GetHostEntry(Dns.GetHostName());
      foreach (IPAddress ip in host.AddressList)
      {
        // Returns the first IPv4 address of the host, or "" when there is none.
        if (ip.AddressFamily == AddressFamily.InterNetwork)
        {
          return ip.ToString();
        }
      }
      return "";
    }

    public static StringFormat GetStringFormat()
    {
      StringFormat tFormat = new StringFormat();
      tFormat.Alignment = StringAlignment.Center;
      tFormat.LineAlignment = StringAlignment.Center;
      return tFormat;
    }

    public static System.Globalization.CultureInfo GetCulture()
    {
      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");

      return cultureinfo;
    }

    public static System.Globalization.CultureInfo GetCultureHK()
    {
      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("zh-HK");
      return cultureinfo;
    }

    public static StringFormat GetStringFormat(StringFormatFlags pOption)
    {
      StringFormat tFormat = new StringFormat(pOption);
      tFormat.Alignment = StringAlignment.Center;
      tFormat.LineAlignment = StringAlignment.Center;
      return tFormat;
    }

    public static bool CheckUserKey(String pKey)
    {
      bool tCanDisplay = true;
      // Every key that is checked is recorded, whatever the result. Admin is always allowed; other
      // users must have the key loaded by RefreshUserSecurity.
      CheckedKeyList[pKey] = pKey;
      if (!Common.IsAdmin())
      {
        return Common.LoginUserSecurity.Contains(pKey);
      }
      return tCanDisplay;
    }

    public static void RefreshUserSecurity()
    {
      LoginUserSecurity.Clear();
      // Only positive user ids load rights, so a system user with id -1 ends up with an empty
      // list.
      if (LoginUser != null && LoginUser.ID > 0)
      {
        DataTable tTable = DBController.Fill(String.Format(@"select * from UserSecurity 
                                                                                where uss_usr_auto_id = {0}", LoginUser.ID));
        foreach (DataRow tRow in tTable.Rows)
        {
          LoginUserSecurity.Add(tRow["uss_key"].ToString());
        }
      }
    }
    //-------------------------------------
    public static void SetApperance(this XtraTabControl pControl, Font pFont)
    {
      Font tHeaderFont = new System.Drawing.Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);

      pControl.Appearance.Font = pFont;
      pControl.Appearance.Options.UseFont = true;
      pControl.AppearancePage.Header.Font = pFont;
      pControl.AppearancePage.Header.Options.UseFont = true;
      pControl.AppearancePage.HeaderActive.Font = pFont;
      pControl.AppearancePage.HeaderActive.Options.UseFont = true;
      pControl.AppearancePage.HeaderDisabled.Font = pFont;
      pControl.AppearancePage.HeaderDisabled.Options.UseFont = true;
      pControl.AppearancePage.HeaderHotTracked.Font = pFont;
      pControl.AppearancePage.HeaderHotTracked.Options.UseFont = true;
      pControl.AppearancePage.PageClient.Font = pFont;
      pControl.AppearancePage.PageClient.Options.UseFont = true;

      foreach (XtraTabPage tPage in pControl.TabPages)
      {
        SetApperance(tPage, pFont);
      }
    }

    public static void SetApperance(this XtraTabPage pControl, Font pFont)
    {
      Font tHeaderFont = new System.Drawing.Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);

      pControl.Appearance.Header.Font = pFont;
      pControl.Appearance.Header.Options.UseFont = true;
      pControl.Appearance.HeaderActive.Font = pFont;
      pControl.Appearance.HeaderActive.Options.UseFont = true;
      pControl.Appearance.HeaderDisabled.Font = pFont;
      pControl.Appearance.HeaderDisabled.Options.UseFont = true;
      pControl.Appearance.HeaderHotTracked.Font = pFont;
      pControl.Appearance.HeaderHotTracked.Options.UseFont = true;
      pControl.Appearance.PageClient.Font = pFont;
      pControl.Appearance.PageClient.Options.UseFont = true;
    }

    public static void SetApperance(this GridView pControl, Font pFont)
    {
      Font tHeaderFont = new System.Drawing.Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);

      pControl.Appearance.HeaderPanel.Font = pFont;
      pControl.Appearance.HeaderPanel.Options.UseFont = true;
      pControl.Appearance.Row.Font = pFont;
      pControl.Appearance.Row.Options.UseFont = true;
      pControl.Appearance.ViewCaption.Font = pFont;
      pControl.Appearance.ViewCaption.Options.UseFont = true;
      pControl.Appearance.TopNewRow.Font = pFont;
      pControl.Appearance.TopNewRow.Options.UseFont = true;
      pControl.Appearance.GroupRow.Font = pFont;
      pControl.Appearance.GroupRow.Options.UseFont = true;
      pControl.Appearance.GroupPanel.Font = pFont;
      pControl.Appearance.GroupPanel.Options.UseFont = true;
      pControl.Appearance.GroupFooter.Font = pFont;
      pControl.Appearance.GroupFooter.Options.UseFont = true;
      pControl.Appearance.GroupButton.Font = pFont;
      pControl.Appearance.GroupButton.Options.UseFont = true;
      pControl.Appearance.HideSelectionRow.Font = pFont;
      pControl.Appearance.HideSelectionRow.Options.UseFont = true;
      pControl.Appearance.FooterPanel.Font = pFont;
      pControl.Appearance.FooterPanel.Options.UseFont = true;
      pControl.Appearance.FocusedRow.Font = pFont;
      pControl.Appearance.FocusedRow.Options.UseFont = true;
      pControl.Appearance.FocusedCell.Font = pFont;
      pControl.Appearance.FocusedCell.Options.UseFont = true;
      pControl.Appearance.FilterPanel.Font = pFont;
      pControl.Appearance.FilterPanel.Options.UseFont = true;
    }

    public static GridColumn AddNewColumn(this GridView pGridView, String pCaption, String pField, int pWidth = -1,
                    FormatType pFormatType = FormatType.None,
                    String pFormat = "",
                    HorzAlignment pAlignment = HorzAlignment.Near,
                    bool pNoSummary = false,
                    bool pUseCustomFormat = false,
                    bool pIsFixedWidth = false)
    {
      GridColumn tColumn = new GridColumn();
      // A format, and the numeric Sum summary that uses it, are applied only when pFormat is not
      // empty; a numeric column with no format gets no footer total.
      if (!String.IsNullOrEmpty(pFormat))
      {
        tColumn.DisplayFormat.FormatType = pFormatType;
        tColumn.DisplayFormat.FormatString = pFormat;

        if (!pNoSummary)
        {
          if (pFormatType == FormatType.Numeric)
          {
            tColumn.Summary.Add(DevExpress.Data.SummaryItemType.Sum, pField, "{0:" + pFormat + "}");
          }
        }
      }
      tColumn.Caption = pCaption;
      tColumn.FieldName = pField;
      if (pWidth > 0)
        tColumn.Width = pWidth;
      else
        tColumn.Width = 100;

      // Date columns are always fixed width, whatever pIsFixedWidth says.
      if (pFormatType == FormatType.DateTime)
      {
        tColumn.OptionsColumn.FixedWidth = true;
      }
      else
      {
        tColumn.OptionsColumn.FixedWidth = pIsFixedWidth;
      }
      tColumn.AppearanceCell.TextOptions.HAlignment = pAlignment;
      tColumn.AppearanceCell.Options.UseTextOptions = true;

      tColumn.AppearanceHeader.TextOptions.HAlignment = pAlignment;
      tColumn.AppearanceHeader.Options.UseTextOptions = true;

      if (pUseCustomFormat)
      {
        tColumn.Tag = pUseCustomFormat;
      }

      tColumn.Visible = true;
      pGridView.Columns.Add(tColumn);
      return tColumn;
    }


    public static void SetApperance(this PivotGridControl pControl, Font pFont)
    {
      Font tHeaderFont = new System.Drawing.Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);

      pControl.Appearance.GrandTotalCell.Font = pFont;
      pControl.Appearance.GrandTotalCell.Options.UseFont = true;
      pControl.Appearance.HeaderArea.Font = pFont;
      pControl.Appearance.HeaderArea.Options.UseFont = true;
      pControl.Appearance.RowHeaderArea.Font = pFont;
      pControl.Appearance.RowHeaderArea.Options.UseFont = true;
      pControl.Appearance.TotalCell.Font = pFont;
      pControl.Appearance.TotalCell.Options.UseFont = true;
      pControl.Appearance.DataHeaderArea.Font = pFont;
      pControl.Appearance.DataHeaderArea.Options.UseFont = true;
      pControl.Appearance.Cell.Font = pFont;
      pControl.Appearance.Cell.Options.UseFont = true;
      pControl.Appearance.SelectedCell.Font = pFont;
      pControl.Appearance.SelectedCell.Options.UseFont = true;
      pControl.Appearance.FieldHeader.Font = pFont;
      pControl.Appearance.FieldHeader.Options.UseFont = true;
      pControl.Appearance.FieldValue.Font = pFont;
      pControl.Appearance.FieldValue.Options.UseFont = true;
      pControl.Appearance.FieldValueGrandTotal.Font = tHeaderFont;
      pControl.Appearance.FieldValueGrandTotal.Options.UseFont = true;
      pControl.Appearance.FieldValueTotal.Font = pFont;
      pControl.Appearance.FieldValueTotal.Options.UseFont = true;
    }

    public static void SetApperance(this XRPivotGrid pControl, Font pFont)
    {
      Font tHeaderFont = new System.Drawing.Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);

      pControl.Appearance.GrandTotalCell.Font = pFont;
      pControl.Appearance.GrandTotalCell.Options.UseFont = true;
      pControl.Appearance.TotalCell.Font = pFont;
      pControl.Appearance.TotalCell.Options.UseFont = true;
      pControl.Appearance.Cell.Font = pFont;
      pControl.Appearance.Cell.Options.UseFont = true;
      pControl.Appearance.FieldHeader.Font = pFont;
      pControl.Appearance.FieldHeader.Options.UseFont = true;
      pControl.Appearance.FieldValue.Font = pFont;
      pControl.Appearance.FieldValue.Options.UseFont = true;
      pControl.Appearance.FieldValueGrandTotal.Font = tHeaderFont;
      pControl.Appearance.FieldValueGrandTotal.Options.UseFont = true;
      pControl.Appearance.FieldValueTotal.Font = pFont;
      pControl.Appearance.FieldValueTotal.Options.UseFont = true;
    }

    public static void SetApperance(this PropertyGridControl pControl, Font pFont)
    {
      Font tHeaderFont = new System.Drawing.Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);

      pControl.Appearance.Category.Font = pFont;
      pControl.Appearance.Category.Options.UseFont = true;
      pControl.Appearance.DisabledRow.Font = pFont;
      pControl.Appearance.DisabledRow.Options.UseFont = true;
      pControl.Appearance.DisabledRecordValue.Font = pFont;
      pControl.Appearance.DisabledRecordValue.Options.UseFont = true;
      pControl.Appearance.Empty.Font = pFont;
      pControl.Appearance.Empty.Options.UseFont = true;
      pControl.Appearance.FocusedCell.Font = pFont;
      pControl.Appearance.FocusedCell.Options.UseFont = true;
      pControl.Appearance.FocusedRecord.Font = pFont;
      pControl.Appearance.FocusedRecord.Options.UseFont = true;
      pControl.Appearance.FocusedRow.Font = pFont;
      pControl.Appearance.FocusedRow.Options.UseFont = true;
      pControl.Appearance.HideSelectionRow.Font = pFont;
      pControl.Appearance.HideSelectionRow.Options.UseFont = true;
      pControl.Appearance.ModifiedRecordValue.Font = tHeaderFont;
      pControl.Appearance.ModifiedRecordValue.Options.UseFont = true;
      pControl.Appearance.ModifiedRow.Font = pFont;
      pControl.Appearance.ModifiedRow.Options.UseFont = true;
      pControl.Appearance.PressedRow.Font = pFont;
      pControl.Appearance.PressedRow.Options.UseFont = true;
      pControl.Appearance.ReadOnlyRecordValue.Font = pFont;
      pControl.Appearance.ReadOnlyRecordValue.Options.UseFont = true;
      pControl.Appearance.ReadOnlyRow.Font = pFont;
      pControl.Appearance.ReadOnlyRow.Options.UseFont = true;
      pControl.Appearance.RecordValue.Font = pFont;
      pControl.Appearance.RecordValue.Options.UseFont = true;
    }

    private static void OnPivotFieldValueDisplayText(object sender, DevExpress.XtraReports.UI.PivotGrid.PivotFieldDisplayTextEventArgs e)
    {
      if (!e.IsColumn && e.ValueType == PivotGridValueType.GrandTotal)
      {
        e.DisplayText = "總數:";
      }
      else if (e.IsColumn && e.ValueType == PivotGridValueType.GrandTotal)
      {
        e.DisplayText = e.DataField.Caption;
      }
    }

    private static void OnPivotCustomDrawCell(object sender, DevExpress.XtraReports.UI.PivotGrid.PivotCellDisplayTextEventArgs e)
    {
      if (e.RowValueType == PivotGridValueType.GrandTotal)
      {
        if (e.DataField != null)
        {
          XRPivotGrid tGrid = sender as XRPivotGrid;
          if (tGrid != null)
          {
            Font tHeaderFont = new System.Drawing.Font(tGrid.Appearance.GrandTotalCell.Font.FontFamily, tGrid.Appearance.GrandTotalCell.Font.Size, FontStyle.Bold);
            e.DataField.Appearance.Cell.Font = tHeaderFont;
          }
        }
      }
    }

    private static void OnPivotaPrintCell(object sender, DevExpress.XtraReports.UI.PivotGrid.CustomExportCellEventArgs e)
    {
      if (e.RowValue.ValueType == PivotGridValueType.GrandTotal)
      {
        XRPivotGrid tGrid = sender as XRPivotGrid;
        if (tGrid != null)
        {
          Font tHeaderFont = new System.Drawing.Font(tGrid.Appearance.GrandTotalCell.Font.FontFamily, tGrid.Appearance.GrandTotalCell.Font.Size, FontStyle.Bold);
          e.Appearance.Font = tHeaderFont;
        }
      }
    }

    public static void SetFooterGridLayout(XRPivotGrid pPivotGrid, GridFooterControl pGridFooter, MemoryStream pStream, Font pFont)
    {
      // The saved layout is restored first; the fields copied from the footer grid are then added
      // on top of it.
      pPivotGrid.RestoreLayoutFromStream(pStream);
      pPivotGrid.SetApperance(pFont);
      pPivotGrid.FieldValueDisplayText += new EventHandler<DevExpress.XtraReports.UI.PivotGrid.PivotFieldDisplayTextEventArgs>(OnPivotFieldValueDisplayText);
      pPivotGrid.PrintCell += new EventHandler<DevExpress.XtraReports.UI.PivotGrid.CustomExportCellEventArgs>(OnPivotaPrintCell);

      foreach (PivotGridField tField in pGridFooter.GetPivotGrid().Fields)
      {
        pPivotGrid.Fields.Add(tField.FieldName, tField.Area);

        pPivotGrid.Fields[tField.FieldName].Caption = tField.Caption;
        pPivotGrid.Fields[tField.FieldName].Width = tField.Width;

        pPivotGrid.Fields[tField.FieldName].GrandTotalCellFormat.FormatType = tField.GrandTotalCellFormat.FormatType;
        pPivotGrid.Fields[tField.FieldName].GrandTotalCellFormat.FormatString = tField.GrandTotalCellFormat.FormatString;
        pPivotGrid.Fields[tField.FieldName].Appearance.FieldValueGrandTotal.TextOptions.HAlignment = tField.Appearance.ValueGrandTotal.TextOptions.HAlignment;

      }
    }


    public static DateTime? GetExpenseDateByName(long pFlatAutoID, String pName, DateTime? pStartDate, DateTime? pEndDate, bool? pPaid = null)
    {
      DateTime? tDate = null;
      String tSql = "";
      String tWhere = "";

      List<String> tWhereCondition = new List<string>();
      tWhereCondition.Add(String.Format(" exp_flat_auto_id = {0} ", pFlatAutoID));
      // The account name is compared with both the main name and the other name, with quotes
      // escaped.
      tWhereCondition.Add(String.Format(" (acc_name = '{0}' or acc_othername = '{0}') ", Common.ReplaceSqlQuote(pName)));

      // With pPaid null the filter is on expense date only. True filters on invoice pay date and
      // needs an invoice; false filters on expense date and needs no invoice.
      if (!pPaid.HasValue)
      {
        if (pStartDate.HasValue)
        {
          tWhereCondition.Add(String.Format(" exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
        }
        if (pEndDate.HasValue)
        {
          // The end date is made exclusive on the next day, so the whole end day is included. For
          // example, an end of 2024/01/31 gives "< 2024/02/01".
          tWhereCondition.Add(String.Format(" exp_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
        }
      }
      else if (pPaid.Value)
      {
        if (pStartDate.HasValue)
        {
          tWhereCondition.Add(String.Format(" inv_paydate >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
        }
        if (pEndDate.HasValue)
        {
          tWhereCondition.Add(String.Format(" inv_paydate < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
        }
        tWhereCondition.Add(" exp_inv_auto_id > 0 ");
      }
      else
      {
        if (pStartDate.HasValue)
        {
          tWhereCondition.Add(String.Format(" exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
        }
        if (pEndDate.HasValue)
        {
          tWhereCondition.Add(String.Format(" exp_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
        }
        tWhereCondition.Add(" exp_inv_auto_id <= 0 ");
      }
      tWhere = " where " + String.Join(" and ", tWhereCondition.ToArray());
      tSql = String.Format(@"select top 1 exp_date
                                from FlatExpense
                                left join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
                                {0}
                                order by exp_date desc
                                ",
                                tWhere);
      tDate = Common.DBController.ExecuteScalar<DateTime?>(tSql);
      return tDate;
    }

    public static decimal GetExpenseByName(long pFlatAutoID, String pName, DateTime? pStartDate, DateTime? pEndDate, bool pPaid = true)
    {
      String tSql = "";
      String tWhere = "";

      List<String> tWhereCondition = new List<string>();
      tWhereCondition.Add(String.Format(" exp_flat_auto_id = {0} ", pFlatAutoID));
      tWhereCondition.Add(String.Format(" (acc_name = '{0}' or acc_othername = '{0}') ", Common.ReplaceSqlQuote(pName)));

      if (pPaid)
      {
        if (pStartDate.HasValue)
        {
          tWhereCondition.Add(String.Format(" inv_paydate >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
        }
        if (pEndDate.HasValue)
        {
          tWhereCondition.Add(String.Format(" inv_paydate < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
        }
        tWhereCondition.Add(" exp_inv_auto_id > 0 ");
      }
      else
      {
        if (pStartDate.HasValue)
        {
          tWhereCondition.Add(String.Format(" exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
        }
        if (pEndDate.HasValue)
        {
          tWhereCondition.Add(String.Format(" exp_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
        }
        tWhereCondition.Add(" exp_inv_auto_id <= 0 ");
      }
      tWhere = " where " + String.Join(" and ", tWhereCondition.ToArray());
      tSql = String.Format(@"select isnull(sum(exp_amount),0) as total
                                from FlatExpense
                                left join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
                                {0}",
                                tWhere);
      // isnull(sum(...),0) makes the result 0, not null, when no rows match.
      decimal tAmount = Common.DBController.ExecuteScalar<decimal>(tSql);
      return tAmount;
    }

    public static decimal GetPaymentByName(long pFlatAutoID, String pName, DateTime? pStartDate, DateTime? pEndDate)
    {
      String tSql = "";
      String tWhere = "";
      List<String> tWhereCondition = new List<string>();
      tWhereCondition.Add(String.Format(" flp_flat_auto_id = {0} ", pFlatAutoID));
      tWhereCondition.Add(String.Format(" (coa_name = '{0}' or coa_othername = '{0}') ", Common.ReplaceSqlQuote(pName)));

      if (pStartDate.HasValue)
      {
        tWhereCondition.Add(String.Format(" plot_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
      }
      if (pEndDate.HasValue)
      {
        tWhereCondition.Add(String.Format(" plot_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
      }
      tWhere = " where " + String.Join(" and ", tWhereCondition.ToArray());
      tSql = String.Format(@"select isnull(sum(flp_amount),0) as total
                                from FlatPayment
                                inner join PaymentLot on PaymentLot._auto_id = FlatPayment.flp_pay_auto_id
                                left join ChartOfAccount on ChartOfAccount._auto_id = FlatPayment.flp_coa_auto_id
                                {0}",
                                tWhere);
      decimal tAmount = Common.DBController.ExecuteScalar<decimal>(tSql);
      return tAmount;
    }

    public static PointF PointFFromString(String pString, PointF pDefault)
    {
      PointF tPoint = pDefault;
      if (!String.IsNullOrEmpty(pString))
      {
        // The string must hold "x,y"; a missing part or a non-number throws. Parsing uses the
        // current culture, the same as PointFToString.
        String[] tSplit = pString.Split(",".ToArray());
        tPoint.X = float.Parse(tSplit[0]);
        tPoint.Y = float.Parse(tSplit[1]);
      }
      return tPoint;
    }

    public static String PointFToString(PointF pValue)
    {
      return String.Format("{0},{1}", pValue.X, pValue.Y);
    }

    public static SizeF SizeFFromString(String pString, SizeF pDefault)
    {
      SizeF tSize = pDefault;
      if (!String.IsNullOrEmpty(pString))
      {
        String[] tSplit = pString.Split(",".ToArray());
        tSize.Width = float.Parse(tSplit[0]);
        tSize.Height = float.Parse(tSplit[1]);
      }
      return tSize;
    }

    public static String SizeFToString(SizeF pValue)
    {
      return String.Format("{0},{1}", pValue.Width, pValue.Height);
    }

    public static Bitmap GetDefaultImage()
    {
      Bitmap tBitmap = null;
      String tPath = GetAppPath("default.jpg");
      if (File.Exists(tPath))
      {
        try
        {
          tBitmap = new Bitmap(tPath);
        }
        catch (Exception)
        {
        }
      }
      return tBitmap;
    }

    public static bool ResetColumnWidth(this grid pGrid, string pSaveKey)
    {
      String tKey = pSaveKey;
      // Keys are cut to 10 characters, so two grids whose keys share the first 10 characters share
      // saved widths.
      if (tKey.Length > 10) tKey = tKey.Substring(0, 10);

      String tParam = String.Format("colwidth_{0}_%", tKey);
      // The "%" wildcard removes every width saved under this grid key.
      bool tSuccess = Common.DBController.ExecuteQuery(String.Format("delete from Settings where SET_Key like '{0}'", Common.ReplaceSqlQuote(tParam)));

      return tSuccess;
    }

    public static void SaveColumnWidth(this grid pGrid, string pSaveKey )
    {
      String tKey = pSaveKey;
      if (tKey.Length > 10) tKey = tKey.Substring(0, 10);

      foreach (DataGridViewColumn tColumn in pGrid.GetDataGridView().Columns)
      {
        String tParam = String.Format("colwidth_{1}_{0}", tColumn.DataPropertyName, tKey);
        Common.SetSetting(tParam, tColumn.Width.ToString());
      }
    }

    public static void LoadColumnWidth(this grid pGrid, string pSaveKey)
    {
      String tKey = pSaveKey;
      if (tKey.Length > 10) tKey = tKey.Substring(0, 10);

      pGrid.GetDataGridView().SuspendLayout();
      foreach (DataGridViewColumn tColumn in pGrid.GetDataGridView().Columns)
      {
        String tParam = String.Format("colwidth_{1}_{0}", tColumn.DataPropertyName, tKey);
        int tWidth = Common.GetSetting<int>(tParam, -1);
        if (tWidth > 0)
        {
          tColumn.Width = tWidth;
        }
      }
      pGrid.GetDataGridView().ResumeLayout();
    }

    public static bool CheckCourseCodeDuplicate(String pCode, long pAutoID, bool pShowMessage)
    {
      bool tDuplicate = false;
      String tSql = "";
      // An id of -1 or lower means a new record, so every row with that code counts; otherwise the
      // record itself is left out.
      if (pAutoID > -1)
      {
        tSql = String.Format("select _auto_id from Course where cou_code = '{0}' and _auto_id != {1}", Common.ReplaceSqlQuote(pCode, pAutoID));
      }
      else
      {
        tSql = String.Format("select _auto_id from Course where cou_code = '{0}'", Common.ReplaceSqlQuote(pCode));
      }
      DataTable tTable = Common.DBController.Fill(tSql);
      if (tTable.Rows.Count > 0)
      {
        if (pShowMessage)
          Common.ShowMessage("課程編號已存在！", Message.MessageType.Warning);
        tDuplicate = true;
      }
      return tDuplicate;
    }

    public static bool CheckCoachCodeDuplicate(String pCode, long pAutoID, bool pShowMessage)
    {
      bool tDuplicate = false;
      String tSql = "";
      if (pAutoID > -1)
      {
        tSql = String.Format("select _auto_id from Coach where coh_code = '{0}' and _auto_id != {1}", Common.ReplaceSqlQuote(pCode, pAutoID));
      }
      else
      {
        tSql = String.Format("select _auto_id from Coach where coh_code = '{0}'", Common.ReplaceSqlQuote(pCode));
      }
      DataTable tTable = Common.DBController.Fill(tSql);
      if (tTable.Rows.Count > 0)
      {
        if (pShowMessage)
          Common.ShowMessage("導師編號已存在！", Message.MessageType.Warning);
        tDuplicate = true;
      }
      return tDuplicate;
    }

    public static bool CheckCustomerCodeDuplicate(String pCode, long pAutoID, bool pShowMessage)
    {
      bool tDuplicate = false;
      String tSql = "";
      if (pAutoID > -1)
      {
        tSql = String.Format("select _auto_id from Customer where cus_code = '{0}' and _auto_id != {1}", Common.ReplaceSqlQuote(pCode, pAutoID));
      }
      else
      {
        tSql = String.Format("select _auto_id from Customer where cus_code = '{0}'", Common.ReplaceSqlQuote(pCode));
      }
      DataTable tTable = Common.DBController.Fill(tSql);
      if (tTable.Rows.Count > 0)
      {
        if (pShowMessage)
          Common.ShowMessage("會員編號已存在！", Message.MessageType.Warning);
        tDuplicate = true;
      }
      return tDuplicate;
    }

    public static bool CheckProductCodeDuplicate(String pCode, long pAutoID, bool pShowMessage)
    {
      bool tDuplicate = false;
      String tSql = "";
      if (pAutoID > -1)
      {
        tSql = String.Format("select _auto_id from Product where pro_code = '{0}' and _auto_id != {1}", Common.ReplaceSqlQuote(pCode, pAutoID));
      }
      else
      {
        tSql = String.Format("select _auto_id from Product where pro_code = '{0}'", Common.ReplaceSqlQuote(pCode));
      }
      DataTable tTable = Common.DBController.Fill(tSql);
      if (tTable.Rows.Count > 0)
      {
        if (pShowMessage)
          Common.ShowMessage("貨品編號已存在！", Message.MessageType.Warning);
        tDuplicate = true;
      }
      return tDuplicate;
    }

    public static String GetWeekdayName(DayOfWeek pWeek)
    {
      switch (pWeek)
      {
        case DayOfWeek.Monday:
          return "一";
        case DayOfWeek.Tuesday:
          return "二";
        case DayOfWeek.Wednesday:
          return "三";
        case DayOfWeek.Thursday:
          return "四";
        case DayOfWeek.Friday:
          return "五";
        case DayOfWeek.Saturday:
          return "六";
        case DayOfWeek.Sunday:
          return "日";
        default:
          return "";
      }
    }

    public static void SetValue(this ComboBox pComboBox, String pValue, String pFormat)
    {
      decimal tValue = 0;
      if (Decimal.TryParse(pValue, out tValue))
      {
        pComboBox.Text = tValue.ToString(pFormat);
      }
    }

    public static decimal GetValue(this ComboBox pComboBox, decimal pDefault = -1)
    {
      decimal tValue = 0;
      if (decimal.TryParse(pComboBox.Text, out tValue))
      {
        return tValue;
      }
      return pDefault;
    }

    public static String GetWeekdayCustomLetter()
    {
      return "C";
    }

    public static void CopyGridColumns(GridView pGridView, DataGridView pSource)
    {
      foreach (DataGridViewColumn tColumn in pSource.Columns)
      {
        String tFormat = tColumn.DefaultCellStyle.Format;
        FormatType tFormatType = FormatType.None;
        HorzAlignment tAlignment = HorzAlignment.Near;

        if (tColumn.ValueType == typeof(DateTime))
        {
          tFormatType = FormatType.DateTime;
          tAlignment = HorzAlignment.Center;
        }
        else if (tColumn.ValueType == typeof(Boolean))
        {
          tAlignment = HorzAlignment.Center;
        }
        else if (tColumn.ValueType == typeof(Int16) || tColumn.ValueType == typeof(Int32) || tColumn.ValueType == typeof(Int64) || tColumn.ValueType == typeof(Decimal))
        {
          tFormatType = FormatType.Numeric;
          tAlignment = HorzAlignment.Far;
        }
        GridColumn tNewColumn = pGridView.AddNewColumn(tColumn.HeaderText, tColumn.DataPropertyName, tColumn.Width, pFormatType: tFormatType, pFormat: tFormat, pAlignment: tAlignment);
        tNewColumn.Visible = tColumn.Visible;
      }
    }

    public static void SetGridControlOption(GridView pGridView, bool pAllowSort = false)
    {
      pGridView.OptionsCustomization.AllowSort = pAllowSort;

      foreach (GridColumn tColumn in pGridView.Columns)
      {
        tColumn.OptionsColumn.AllowEdit = false;
        tColumn.OptionsColumn.AllowFocus = false;
        tColumn.OptionsColumn.AllowMove = false;
        tColumn.OptionsColumn.AllowSort = pAllowSort ?
                                  DevExpress.Utils.DefaultBoolean.True :
                                  DevExpress.Utils.DefaultBoolean.False;
      }
    }

    public static GridControl GetNewGridControl(Font pFont, GridControl pGrid = null)
    {
      GridControl tGrid = null;
      if (pGrid == null)
        tGrid = new GridControl();
      else
        tGrid = pGrid;
      GridView tGridView = new GridView(tGrid);
      tGrid.MainView = tGridView;

      Common.SetApperance(tGridView, pFont);

      tGridView.OptionsBehavior.Editable = false;
      tGridView.OptionsNavigation.EnterMoveNextColumn = true;
      tGridView.OptionsCustomization.AllowFilter = false;
      tGridView.OptionsCustomization.AllowSort = false;

      tGridView.OptionsMenu.EnableColumnMenu = false;
      tGridView.OptionsMenu.EnableFooterMenu = false;
      tGridView.OptionsMenu.EnableGroupPanelMenu = false;

      tGridView.OptionsView.ShowGroupPanel = false;
      tGridView.OptionsView.ShowFooter = false;
      tGridView.OptionsView.ShowIndicator = false;
      tGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;

      return tGrid;
    }

    public static void AdjustHeight(this Label pLabel, int pPadding = 0)
    {
      Label pControl = pLabel;
      string text = pLabel.Text;
      Font font = pLabel.Font;
      Size size = pLabel.Size;
      // The height is measured with word wrapping at the current width, up to a limit of 500
      // pixels.
      size = TextRenderer.MeasureText(text, font, new Size(size.Width, 500), TextFormatFlags.WordBreak);
      pControl.Height = size.Height + pPadding;
    
    }

    public static System.Drawing.Color TransformColor(String pColorString, Color pDefaultColor)
    {
      Color tColor = pDefaultColor;
      // The parsed text is the integer ARGB value, the same form that Color.ToArgb returns; text
      // that does not parse gives back the default color.
      int tValue = pDefaultColor.ToArgb();
      if (int.TryParse(pColorString, out tValue))
      {
        tColor = Color.FromArgb(tValue);
      }
      else
      {
        tColor = pDefaultColor;
      }
      return tColor;
    }

    public static bool SaveImage(String pKey, Image pImage)
    {
      bool tSuccess = false;
      if (pImage == null)
      {
        tSuccess = Common.DBController.ExecuteQuery(String.Format("delete from ImageList where img_key = '{0}'", Common.ReplaceSqlQuote(pKey)));
      }
      else
      {
        // Images are always stored as PNG. A null image deletes the key's row instead of saving
        // it.
        using (MemoryStream tStream = new MemoryStream(1024))
        {
          pImage.Save(tStream, System.Drawing.Imaging.ImageFormat.Png);
          tStream.Position = 0;

          DataTable tTable = Common.DBController.Fill(String.Format("select * from ImageList where img_key = '{0}'", Common.ReplaceSqlQuote(pKey)));
          String tSql = "";
          long tID = -1;
          if (tTable.Rows.Count > 0)
          {
            tID = Convert.ToInt64(tTable.Rows[0]["_auto_id"]);
            tSql = @"update ImageList set img_data = @2 where _auto_id = @0";
          }
          else
          {
            tSql = @"INSERT INTO [ImageList]
                                   ([img_key]
                                   ,[img_data])
                             VALUES
                                   (@1
                                   ,@2)";
          }
          // Row-exists chooses update-by-id, otherwise insert-by-key; all three parameters are
          // bound in both cases, even though each statement uses only two.
          CommandInfo tInfo = new CommandInfo(tSql, IxraFen.Database.CommandType.ExecuteNonQuery, tTable.Rows.Count <= 0);
          tInfo.AddParameter("@0", System.Data.DbType.Int64, tID);
          tInfo.AddParameter("@1", System.Data.DbType.String, pKey);
          tInfo.AddParameter("@2", System.Data.DbType.Binary, tStream.ToArray());
          tSuccess = Common.DBController.Execute(tInfo);
        }
      }
      return tSuccess;
    }

    public static Image GetImage(String pKey)
    {
      Image tImage = null;
      DataTable tTable = Common.DBController.Fill(String.Format("select * from ImageList where img_key = '{0}'", Common.ReplaceSqlQuote(pKey)));
      if (tTable.Rows.Count > 0)
      {
        byte[] tData = null;
        if (!tTable.Rows[0].IsNull("img_data"))
        {
          tData = tTable.Rows[0]["img_data"] as byte[];
          if (tData != null)
          {
            // Image.FromStream needs its stream to stay open for the image's lifetime, so
            // the image is copied into a new bitmap before the stream is disposed.
            using (MemoryStream tStream = new MemoryStream(tData))
            using (Image tLoaded = System.Drawing.Image.FromStream(tStream))
            {
              tImage = new Bitmap(tLoaded);
              tStream.Close();
            }
          }
        }
      }
      return tImage;
    }

    public static string getPKey()
    {
      return "<PKEY_PLACEHOLDER>";
    }

    public static string getSKey()
    {
      return "<SKEY_PLACEHOLDER>";
    }

    public static string EncryptString(string plainText, string key)
    {
      byte[] iv = new byte[16];
      byte[] array;

      using (Aes aes = Aes.Create())
      {
        // The key's UTF-8 byte length must be 16, 24 or 32 for AES, and the IV is all zeros.
        // EncryptString and DecryptString must use the same key.
        aes.Key = Encoding.UTF8.GetBytes(key);
        aes.IV = iv;

        var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

        using (var memoryStream = new MemoryStream())
        {
          using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
          {
            using (var streamWriter = new StreamWriter(cryptoStream))
            {
              streamWriter.Write(plainText);
            }

            array = memoryStream.ToArray();
          }
        }
      }

      return Convert.ToBase64String(array);
    }

    public static string DecryptString(string cipherText, string key)
    {
      byte[] iv = new byte[16];
      byte[] buffer = Convert.FromBase64String(cipherText);

      using (Aes aes = Aes.Create())
      {
        aes.Key = Encoding.UTF8.GetBytes(key);
        aes.IV = iv;

        var decrypt = aes.CreateDecryptor(aes.Key, aes.IV);

        using (var memoryStream = new MemoryStream(buffer))
        {
          using (var cryptoStream = new CryptoStream(memoryStream, decrypt, CryptoStreamMode.Read))
          {
            using (var streamReader = new StreamReader(cryptoStream))
            {
              return streamReader.ReadToEnd();
            }
          }
        }
      }
    }


    public static DevExpress.XtraGrid.GridControl InitGridControl(DevExpress.XtraGrid.GridControl pGrid, Font pFont, 
                                                  bool pAllowSort = false, bool pAllowFilter = false, bool pShowFooter = false, 
                                                  bool pAutoWidth = true, bool pAllowColumnMove = false, bool pAllowRowMove = false, bool pAllowExport = true)
    {
      DevExpress.XtraGrid.Views.Grid.GridView _MainView = pGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

      pGrid.LookAndFeel.UseDefaultLookAndFeel = false;
      pGrid.LookAndFeel.SkinName = "Office 2010 Blue";

      _MainView.SetApperance(pFont);
      _MainView.OptionsBehavior.Editable = false;
      _MainView.OptionsNavigation.EnterMoveNextColumn = true;
      _MainView.OptionsCustomization.AllowFilter = pAllowFilter;
      _MainView.OptionsCustomization.AllowSort = pAllowSort;
      _MainView.OptionsCustomization.AllowColumnMoving = pAllowColumnMove;
      _MainView.OptionsCustomization.AllowQuickHideColumns = false;

      _MainView.OptionsView.ShowFooter = pShowFooter;
      _MainView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;

      _MainView.OptionsMenu.EnableColumnMenu = false;
      _MainView.OptionsMenu.EnableFooterMenu = false;
      _MainView.OptionsMenu.EnableGroupPanelMenu = false;

      //--------------------------------------
      _MainView.OptionsSelection.EnableAppearanceFocusedCell = false;
      _MainView.OptionsSelection.EnableAppearanceFocusedRow = true;

      //--------------------------------------
      _MainView.OptionsView.ShowGroupPanel = false;
      _MainView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      _MainView.OptionsView.ColumnAutoWidth = pAutoWidth;
      _MainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;

      // Ctrl+R restores the default column order and best-fits widths; Ctrl+E exports when
      // allowed. Ctrl+Up and Ctrl+Down are caught but do nothing.
      _MainView.KeyDown += new KeyEventHandler((object sender, KeyEventArgs e) =>
      {
        if (e.Control && e.KeyCode == Keys.R)
        {
          if (ShowMessage("Are you sure to reset columns?", Message.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
          {
            pGrid.BeginUpdate();
            DevExpress.XtraGrid.Views.Grid.GridView tGridItems = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (tGridItems != null)
            {
              foreach (DevExpress.XtraGrid.Columns.GridColumn tColumn in tGridItems.Columns)
              {
                // Setting VisibleIndex to AbsoluteIndex puts the columns back in their order of
                // creation and shows any hidden ones.
                tColumn.VisibleIndex = tColumn.AbsoluteIndex;
              }
              tGridItems.BestFitColumns();
            }
            pGrid.EndUpdate();
          }
        }
        else if (pAllowRowMove && e.Control && e.KeyCode == Keys.Up)
        {
        }
        else if (pAllowRowMove && e.Control && e.KeyCode == Keys.Down)
        {
        }
        else if (pAllowExport && e.Control && e.KeyCode == Keys.E)
        {
          _MainView.ExportExcel();
        }
      });
      return pGrid;
    }

    public static void ExportExcel(this GridView pView)
    {
      SaveFileDialog tSaveFile = new SaveFileDialog();
      tSaveFile.Filter = "Excel Files (*.xlsx;*.xls)|*.xlsx;*.xls|All Files (*.*)|*.*";
      tSaveFile.OverwritePrompt = true;
      if (tSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        XlsxExportOptions tOption = new XlsxExportOptions();
        tOption.ShowGridLines = false;
        tOption.TextExportMode = TextExportMode.Text;

        try
        {
          pView.ExportToXlsx(tSaveFile.FileName, tOption);
          // The exported file is opened with the program the shell associates with it; any failure
          // is shown as a warning.
          Process.Start(tSaveFile.FileName);
        }
        catch (Exception ex)
        {
          ShowMessage(ex.Message, Message.MessageType.Warning);
        }

      }
    }

    public static void ExportExcel(this DataGridView pView)
    {
      Form tForm = new Form();
      GridControl tGrid = new GridControl();
      GridView tGridView = new GridView();
      tGrid.MainView = tGridView;
      tGrid.BeginUpdate();
      foreach (DataGridViewColumn tColumn in pView.Columns)
      {
        FormatType tFormatType = FormatType.None;
        HorzAlignment tAlignment = HorzAlignment.Default;
        if (tColumn.ValueType == typeof(DateTime))
        {
          tFormatType = FormatType.DateTime;
        }
        else if (tColumn.ValueType == typeof(Decimal) || tColumn.ValueType == typeof(Int16) || tColumn.ValueType == typeof(Int32) || tColumn.ValueType == typeof(Int64) || tColumn.ValueType == typeof(float))
        {
          tFormatType = FormatType.Numeric;
        }
        if (tColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.TopLeft || tColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleLeft || tColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.BottomLeft)
        {
          tAlignment = HorzAlignment.Near;
        }
        else if (tColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.TopCenter || tColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter || tColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.BottomCenter)
        {
          tAlignment = HorzAlignment.Center;
        }
        else if (tColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.TopRight || tColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight || tColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.BottomRight)
        {
          tAlignment = HorzAlignment.Far;
        }

        GridColumn tGridColumn = Common.AddNewColumn(tGridView,
                                  tColumn.HeaderText,
                                  tColumn.DataPropertyName,
                                  tColumn.Width,
                                  tFormatType,
                                  tColumn.DefaultCellStyle.Format,
                                  tAlignment,
                                  false,
                                  false,
                                  false);
        tGridColumn.MinWidth = tColumn.Width;
      }


      tGrid.DataSource = pView.DataSource;
      tGrid.EndUpdate();

      tGrid.Dock = DockStyle.Fill;
      tForm.Controls.Add(tGrid);

      // The host form must be shown before BestFitColumns can measure text, so it opens minimized
      // at a manual position and is hidden straight after fitting.
      tForm.StartPosition = FormStartPosition.Manual;
      tForm.WindowState = FormWindowState.Minimized;
      InitGridControl(tGrid, GetFont(14, FontStyle.Regular), pAutoWidth: false);
      tForm.Show();

      tGridView.BestFitColumns();
      tForm.Visible = false;

      // The export runs while the temporary form still exists; closing it first would dispose the
      // grid before its rows are written.
      tGridView.ExportExcel();
      tForm.Close();
    }

  }
}
