/*
 * Holds a target owner code and a from/to date-time range as strings, and converts them to and
 * from a single CSV line. A one-day range is written with four fields and a multi-day range adds a
 * fifth field for the to-date; parsing accepts either form. The date and time setters clear the
 * lazily built UTCDateTime values, so those are rebuilt from the current strings on the next read.
 */
namespace lorrevia.com.UCS.Common
{
  using lorrevia.com.Bridge.Common;

  public class CSVMessageHeader
  {
    private string m_TargetOwnerCD;

    private string m_TargetFromDate;
    private string m_TargetFromTime;
    private UTCDateTime m_TargetFromTime_UTC;

    private string m_TargetToDate;
    private string m_TargetToTime;
    private UTCDateTime m_TargetToTime_UTC;

    /// <summary>
    /// Single-day form: the one date becomes both the from-date and the to-date.
    /// </summary>
    public CSVMessageHeader(string inTargetOwnerCD, string inTargetDate, string inTargetFromTime, string inTargetToTime)
    {
      this.TargetOwnerCD = inTargetOwnerCD;

      this.TargetFromDate = inTargetDate;
      this.TargetFromTime = inTargetFromTime;

      this.TargetToDate = inTargetDate;
      this.TargetToTime = inTargetToTime;
    }

    public CSVMessageHeader(string inTargetOwnerCD, string inTargetFromDate, string inTargetFromTime, string inTargetToDate, string inTargetToTime)
    {
      this.TargetOwnerCD = inTargetOwnerCD;

      this.TargetFromDate = inTargetFromDate;
      this.TargetFromTime = inTargetFromTime;

      this.TargetToDate = inTargetToDate;
      this.TargetToTime = inTargetToTime;
    }

    public CSVMessageHeader(string inCSVString)
    {
      this.CSVString = inCSVString;
    }

    /// <summary>
    /// プロパティTargetOwnerCD、TargetFromDate、TargetFromTime、TargetToTime、TargetToDateから、CSV形式の文字列を取得する
    /// </summary>
    public string CSVString
    {
      get
      {
        CSV _CSV;
        // Equal dates drop the to-date field, giving four fields in the order owner, from-date,
        // from-time, to-time; a different to-date is appended as field 4.
        if (m_TargetFromDate == this.TargetToDate)
        {
          _CSV = new CSV(4);
        }
        else
        {
          _CSV = new CSV(5);
          _CSV[4] = this.TargetToDate;
        }

        _CSV[0] = this.TargetOwnerCD;
        _CSV[1] = this.TargetFromDate;
        _CSV[2] = this.TargetFromTime;
        _CSV[3] = this.TargetToTime;

        return _CSV.Plain;
      }
      private set
      {
        CSV _CSV = new CSV(value, lorrevia.com.Bridge.Common.CSV.StringStyle.Plain);
        // A four-field line copies the from-date into the to-date, matching the getter's
        // single-day form; any other field count throws UserException with the input text.
        if (_CSV.Items.Length == 4)
        {
          this.TargetOwnerCD = _CSV[0];
          this.TargetFromDate = _CSV[1];
          this.TargetFromTime = _CSV[2];
          this.TargetToTime = _CSV[3];
          this.TargetToDate = _CSV[1];
        }
        else if (_CSV.Items.Length == 5)
        {
          this.TargetOwnerCD = _CSV[0];
          this.TargetFromDate = _CSV[1];
          this.TargetFromTime = _CSV[2];
          this.TargetToTime = _CSV[3];
          this.TargetToDate = _CSV[4];
        }
        else
        {
          throw new UserException("Invalid CSV:" + value);
        }
      }
    }

    /// <summary>
    /// プロパティTargetOwnerCDをURI形式で値を取得する。プロパティはcd@は無い
    /// </summary>
    public string TargetOwnerCD_URI
    {
      get
      {
        return "cd@" + this.TargetOwnerCD;
      }
    }

    public string TargetOwnerCD
    {
      get
      {
        return m_TargetOwnerCD;
      }
      set
      {
        m_TargetOwnerCD = value;
      }
    }

    /// <summary>
    /// From日付を取得または設定する。
    /// </summary>
    public string TargetFromDate
    {
      get
      {
        return this.m_TargetFromDate;
      }
      set
      {
        this.m_TargetFromDate = value;
        // The From UTC cache depends on the date as well as the time, so a date change must drop
        // it.
        this.m_TargetFromTime_UTC = null;
      }
    }

    public UTCDateTime TargetFromDate_UTCDateTime
    {
      get
      {
        // Built fresh on each read from the date alone with the false flag; it is not cached.
        return new UTCDateTime(this.TargetFromDate, false);
      }
    }

    /// <summary>
    /// FromTimeを取得または設定する。
    /// </summary>
    public string TargetFromTime
    {
      get
      {
        return this.m_TargetFromTime;
      }
      set
      {
        this.m_TargetFromTime = value;
        this.m_TargetFromTime_UTC = null;
      }
    }

    /// <summary>
    /// プロパティTargetFromTimeをコロンを必要とするコントロールで使用可能な値として取得、または設定する。
    /// </summary>
    public string TargetFromTime_maskedText
    {
      get
      {
        // Inserts a colon after the first two characters, so '0930' reads as '09:30'.
        return this.TargetFromTime.Substring(0, 2) + ":" + this.TargetFromTime.Substring(2, 2);
      }
      set
      {
        // Drops the character at index 2, so '09:30' is stored as '0930'.
        this.TargetFromTime = value.Substring(0, 2) + value.Substring(3, 2);
      }
    }

    public UTCDateTime TargetFromTime_UTC
    {
      get
      {
        if (this.m_TargetFromTime_UTC == null)
        {
          // Built from the date plus the time with no suffix, unlike GetFromTime, and reused until
          // a From setter clears it.
          this.m_TargetFromTime_UTC = new UTCDateTime(this.TargetFromDate + this.TargetFromTime, true);
        }
        return this.m_TargetFromTime_UTC;
      }
    }

    public static UTCDateTime GetFromTime(string inFromDate, string inFromTime)
    {
      // Appends '00000' after the time; GetToTime appends '59999' instead.
      return new UTCDateTime(inFromDate + inFromTime + "00000", true);
    }


    /// <summary>
    /// To日付を取得または設定する。
    /// </summary>
    public string TargetToDate
    {
      get
      {
        return this.m_TargetToDate;
      }
      set
      {
        this.m_TargetToDate = value;
        // Clears the To cache so that TargetToTime_UTC reflects the new date.
        this.m_TargetToTime_UTC = null;
      }
    }

    public UTCDateTime TargetToDate_UTCDateTime
    {
      get
      {
        return new UTCDateTime(this.TargetToDate, false);
      }
    }

    /// <summary>
    /// ToTimeを取得または設定する。
    /// </summary>
    public string TargetToTime
    {
      get
      {
        return this.m_TargetToTime;
      }
      set
      {
        this.m_TargetToTime = value;
        this.m_TargetToTime_UTC = null;
      }
    }

    /// <summary>
    /// TargetToTimeプロパティをコロンを必要とするコントロールで使用可能な値として取得、または設定する。
    /// </summary>
    public string TargetToTime_maskedText
    {
      get
      {
        return this.TargetToTime.Substring(0, 2) + ":" + this.TargetToTime.Substring(2, 2);
      }
      set
      {
        this.TargetToTime = value.Substring(0, 2) + value.Substring(3, 2);
      }
    }

    public UTCDateTime TargetToTime_UTC
    {
      get
      {
        if (this.m_TargetToTime_UTC == null)
        {
          // Unlike the From side, this cache is built through GetToTime, so the '59999' suffix is
          // included.
          this.m_TargetToTime_UTC = GetToTime(this.TargetToDate, this.TargetToTime);
        }
        return this.m_TargetToTime_UTC;
      }
    }

    public static UTCDateTime GetToTime(string inToDate, string inToTime)
    {
      return new UTCDateTime(inToDate + inToTime + "59999", true);
    }
  }
}
