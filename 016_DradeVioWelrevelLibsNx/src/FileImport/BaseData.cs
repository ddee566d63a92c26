/*
 * Reads one binary base-data record from a BinaryReader into a BaseData object, together with its
 * device attributes, tolerance items and supplementary entries. getBaseData reads the fields
 * strictly in file order. Most lists are stored as an Int32 count followed by that many items, and
 * strings come from MesFileData.getStringData using the caller's encoding. The record's data kind
 * decides whether a tolerance block is present, and the file version number decides whether later
 * fields exist at all. Any read failure is logged and yields null rather than a partly filled
 * object.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
  // Base data class.
  public class BaseData {
    /// <summary>
    /// The members take the implicit values 0, 1 and 2. The enum is private, so code outside this
    /// class sees dataKind only as a raw byte, and getBaseData compares it only against TARGET.
    /// </summary>
    private enum enuDataType
    {
      SAMPLE, // sample data.
      /// <summary>
      /// TARGET (value 1) is the only kind whose record carries the tolerance block. For SAMPLE,
      /// SEARCH or any other byte, the tolerance fields are never read and stay null or 0.
      /// </summary>
      TARGET, // target data.
      SEARCH  // search data.
    }

    // tag1.
    private string _tag1;
    // data number.
    private int _number;
    // data name.
    private string _name;
    // comment.
    private string _comment;
    // data type.
    private byte _dataKind;
    // data kind.
    private byte _kind;
    // reflectance list.
    private List<double> _reflectanceList;
    // XYZ primary illuminant list.
    private List<double> _XYZPrimaryIlluminantList;
    // XYZ secondary illuminant list.
    private List<double> _XYZSecondaryIlluminantList;
    // XYZ tertiary illuminant list.
    private List<double> _XYZTertiaryIlluminantList;
    // MI value list.
    private List<int> _illuminantIDList;
    // observer.
    private int _observerOfXYZ;
    // pseudo color.
    private int _pseudoColor;
    // graph color.
    private int _graphColor;
    // image file path.
    private string _imageFilePath;
    // X coordinate.
    private float _pointXRelativeCoordinate;
    // Y coordinate.
    private float _pointYRelativeCoordinate;
    private uint _markColor; // measurement point icon color.
    // device attribute.
    private List<BaseDataSettings> _instrumentAttributeList;
    // measurement count.
    private int _dataCount;
    // output count.
    private int _outputCount;
    // reflectance table info.
    private int _classify;
    // maximum wavelength.
    private int _maxWavelength;
    // wavelength pitch.
    private int _pitch;
    // minimum wavelength.
    private int _minWavelength;
    // target number.
    private int _targetNum;
    // target name.
    private string _targetName;
    /// <summary>
    /// Holds whatever Int32 the file has at this position. It must still be read so that the fields
    /// after it line up.
    /// </summary>
    private int _dummy1; // empty field.
    private int _dummy2; // empty field.
    // folder name.
    private string _folderName;
    // default tolerance item.
    private List<ToleranceItem> _toleranceItemList;
    // default tolerance parameter.
    private List<float> _toleranceParameterList;
    // default tolerance parameter2.
    private List<float> _toleranceParameterList2;
    // default tolerance parameter3.
    private List<float> _toleranceParameterList3;
    // automatic setting flag.
    private byte _autoTolerance;
    // automatic setting parameter.
    private List<float> _autoToleranceParameterList;
    // CIE 1964 color difference formula parameter list.
    private List<double> _ganzParamList;
    // haze list.
    private List<double> _hazeList;
    // matching target number.
    private int _masterTargetNumber;
    // matching target name.
    private string _mastarTargetName;
    // supplementary info list.
    private List<Supplementary> _listOfSupplementary;
    // visual evaluation value.
    private byte _visualJudge;
    private string _userName; // user name.
    // unique identification name.
    private string _uniqueId;
    /// <summary>
    /// This is the last string in a record and is read after every version-dependent field, so it
    /// closes the record whatever the file version.
    /// </summary>
    private string _tag2; // tag2.
    // gu value.
    private double _gu;
    // uuid list.
    private List<ushort> _listOfUuid;

    // tag1.
    public string tag1 { get => _tag1; set => _tag1 = value; }
    // data number.
    public int number { get => _number; set => _number = value; }
    public string name { get => _name; set => _name = value; } // data name.
    public string comment { get => _comment; set => _comment = value; } // comment.
    /// <summary>
    /// Compared against (byte)enuDataType.TARGET, that is 1, to decide whether the tolerance block
    /// follows folderName in the stream.
    /// </summary>
    public byte dataKind { get => _dataKind; set => _dataKind = value; } // data type.
    public byte kind { get => _kind; set => _kind = value; } // data kind.
    // reflectance list.
    public List<double> reflectanceList { get => _reflectanceList; set => _reflectanceList = value; }
    // XYZ primary illuminant list.
    public List<double> XYZPrimaryIlluminantList { get => _XYZPrimaryIlluminantList; set => _XYZPrimaryIlluminantList = value; }
    // XYZ secondary illuminant list.
    public List<double> XYZSecondaryIlluminantList { get => _XYZSecondaryIlluminantList; set => _XYZSecondaryIlluminantList = value; }
    // XYZ tertiary illuminant list.
    public List<double> XYZTertiaryIlluminantList { get => _XYZTertiaryIlluminantList; set => _XYZTertiaryIlluminantList = value; }
    // MI value list.
    public List<int> illuminantIDList { get => _illuminantIDList; set => _illuminantIDList = value; }
    public int observerOfXYZ { get => _observerOfXYZ; set => _observerOfXYZ = value; } // observer.
    public int pseudoColor { get => _pseudoColor; set => _pseudoColor = value; } // pseudo color.
    public int graphColor { get => _graphColor; set => _graphColor = value; } // graph color.
    // image file path.
    public string imageFilePath { get => _imageFilePath; set => _imageFilePath = value; }
    // X coordinate.
    public float pointXRelativeCoordinate { get => _pointXRelativeCoordinate; set => _pointXRelativeCoordinate = value; }
    // Y coordinate.
    public float pointYRelativeCoordinate { get => _pointYRelativeCoordinate; set => _pointYRelativeCoordinate = value; }
    // measurement point icon color.
    public uint markColor { get => _markColor; set => _markColor = value; }
    // device attribute.
    public List<BaseDataSettings> instrumentAttributeList { get => _instrumentAttributeList; set => _instrumentAttributeList = value; }
    // measurement count.
    public int dataCount { get => _dataCount; set => _dataCount = value; }
    public int outputCount { get => _outputCount; set => _outputCount = value; } // output count.
    public int classify { get => _classify; set => _classify = value; } // reflectance table info.
    // maximum wavelength.
    public int maxWavelength { get => _maxWavelength; set => _maxWavelength = value; }
    // wavelength pitch.
    public int pitch { get => _pitch; set => _pitch = value; }
    // minimum wavelength.
    public int minWavelength { get => _minWavelength; set => _minWavelength = value; }
    public int targetNum { get => _targetNum; set => _targetNum = value; } // target number.
    public string targetName { get => _targetName; set => _targetName = value; } // target name.
    /// <summary>
    /// dummy1 and dummy2 keep exactly the two Int32 values read after targetName.
    /// </summary>
    public int dummy1 { get => _dummy1; set => _dummy1 = value; } // empty field.
    public int dummy2 { get => _dummy2; set => _dummy2 = value; } // empty field.
    public string folderName { get => _folderName; set => _folderName = value; } // folder name.
    // default tolerance item.
    public List<ToleranceItem> toleranceItemList { get => _toleranceItemList; set => _toleranceItemList = value; }
    // default tolerance parameter.
    public List<float> toleranceParameterList { get => _toleranceParameterList; set => _toleranceParameterList = value; }
    // default tolerance parameter2.
    public List<float> toleranceParameterList2 { get => _toleranceParameterList2; set => _toleranceParameterList2 = value; }
    // default tolerance parameter3.
    public List<float> toleranceParameterList3 { get => _toleranceParameterList3; set => _toleranceParameterList3 = value; }
    /// <summary>
    /// Filled only for TARGET records. For any other kind it keeps the default 0.
    /// </summary>
    public byte autoTolerance { get => _autoTolerance; set => _autoTolerance = value; } // automatic setting flag.
    // automatic setting parameter.
    public List<float> autoToleranceParameterList { get => _autoToleranceParameterList; set => _autoToleranceParameterList = value; }
    // CIE 1964 color difference formula parameter list.
    public List<double> ganzParamList { get => _ganzParamList; set => _ganzParamList = value; }
    // haze list.
    public List<double> hazeList { get => _hazeList; set => _hazeList = value; }
    // matching target number.
    public int masterTargetNumber { get => _masterTargetNumber; set => _masterTargetNumber = value; }
    /// <summary>
    /// The name is spelled this way in both the property and its backing field, so any rename has
    /// to change both.
    /// </summary>
    public string mastarTargetName { get => _mastarTargetName; set => _mastarTargetName = value; } // matching target name.
    // supplementary info list.
    public List<Supplementary> listOfSupplementary { get => _listOfSupplementary; set => _listOfSupplementary = value; }
    public byte visualJudge { get => _visualJudge; set => _visualJudge = value; } // visual evaluation value.
    public string userName { get => _userName; set => _userName = value; } // user name.
    // unique identification name.
    public string uniqueId { get => _uniqueId; set => _uniqueId = value; }
    public string tag2 { get => _tag2; set => _tag2 = value; } // tag2.
    /// <summary>
    /// Stays 0.0 for files whose version number is below 2800000, because those records hold no
    /// such double.
    /// </summary>
    public double gu { get => _gu; set => _gu = value; } // gu value.
    // uuid list.
    public List<ushort> listOfUuid { get => _listOfUuid; set => _listOfUuid = value; }

    // base data acquisition.
    public BaseData getBaseData(BinaryReader mesFileDataStream,
      int fileVersionNum, int encode) {
      // Stays null if construction fails and is set back to null in the catch, so callers get
      // either a fully read record or null.
      BaseData baseData = null;
      string dataInfo = string.Empty;
      // Gives the method name for the log message when reading fails.
      string codeMethodName = MethodInfo.GetCurrentMethod().Name;

      try {
        // A new instance is filled and returned. The instance getBaseData is called on is not
        // changed, so callers must use the return value.
        baseData = new BaseData();
        // From here on, each read has to match the file's field order exactly. Skipping or
        // reordering one read shifts every later field, which shows up as wrong values or as an
        // exception caught below.
        baseData.tag1 = MesFileData.getStringData(mesFileDataStream, encode);
        baseData.number = mesFileDataStream.ReadInt32();
        baseData.name = MesFileData.getStringData(mesFileDataStream, encode);
        baseData.comment = MesFileData.getStringData(mesFileDataStream, encode);
        baseData.dataKind = mesFileDataStream.ReadByte();
        baseData.kind = mesFileDataStream.ReadByte();

        // Length-prefixed list: an Int32 count followed by that many doubles. A count of zero or a
        // negative count makes the loop run zero times, which leaves an empty list rather than
        // null.
        var reflectanceCount = mesFileDataStream.ReadInt32();
        baseData.reflectanceList = new List<double>();
        for (var needLoop = 0; needLoop < reflectanceCount; needLoop++) {
          baseData.reflectanceList.Add(mesFileDataStream.ReadDouble());
        }

        // The three XYZ lists share one layout and are read primary, secondary, tertiary. Each has
        // its own count, so they can differ in length.
        var xyzPrimaryCount = mesFileDataStream.ReadInt32();
        baseData.XYZPrimaryIlluminantList = new List<double>();
        for (var needLoop = 0; needLoop < xyzPrimaryCount; needLoop++) {
          baseData.XYZPrimaryIlluminantList.Add(mesFileDataStream.ReadDouble());
        }

        var xyzSecondaryCount = mesFileDataStream.ReadInt32();
        baseData.XYZSecondaryIlluminantList = new List<double>();
        for (var needLoop = 0; needLoop < xyzSecondaryCount; needLoop++) {
          baseData.XYZSecondaryIlluminantList.Add(mesFileDataStream.ReadDouble());
        }

        var xyzTertiaryCount = mesFileDataStream.ReadInt32();
        baseData.XYZTertiaryIlluminantList = new List<double>();
        for (var needLoop = 0; needLoop < xyzTertiaryCount; needLoop++) {
          baseData.XYZTertiaryIlluminantList.Add(mesFileDataStream.ReadDouble());
        }

        // Unlike the lists above, these items are Int32 values rather than doubles, so each one
        // takes 4 bytes instead of 8.
        var illuminantCount = mesFileDataStream.ReadInt32();
        baseData.illuminantIDList = new List<int>();
        for (var needLoop = 0; needLoop < illuminantCount; needLoop++) {
          baseData.illuminantIDList.Add(mesFileDataStream.ReadInt32());
        }

        baseData.observerOfXYZ = mesFileDataStream.ReadInt32();
        baseData.pseudoColor = mesFileDataStream.ReadInt32();
        baseData.graphColor = mesFileDataStream.ReadInt32();
        baseData.imageFilePath = MesFileData.getStringData(mesFileDataStream, encode);
        baseData.pointXRelativeCoordinate = mesFileDataStream.ReadSingle();
        baseData.pointYRelativeCoordinate = mesFileDataStream.ReadSingle();
        baseData.markColor = mesFileDataStream.ReadUInt32();

        // Each attribute is stored as an Int32 id, an Int32 setting and an encoded string.
        var attrCount = mesFileDataStream.ReadInt32();
        baseData.instrumentAttributeList = new List<BaseDataSettings>();
        // Counts how many read attributes carry id 0x7F6. The count is only tested for zero, so
        // duplicates are kept as read.
        var blankData = 0;
        var blankDataId = 0x7F6;
        for (var needLoop = 0; needLoop < attrCount; needLoop++) {
          var attribute = new BaseDataSettings();
          attribute.id = mesFileDataStream.ReadInt32();
          attribute.settings = mesFileDataStream.ReadInt32();
          attribute.settingString = MesFileData.getStringData(mesFileDataStream, encode);
          if (attribute.id == blankDataId) {
            blankData++;
          }
          baseData.instrumentAttributeList.Add(attribute);
        }
        // When no read attribute has id 0x7F6, one entry with that id, settings -1 and an empty
        // string is added at the end. Example: attrCount 2 with ids 5 and 7 gives a list of three
        // entries whose last id is 0x7F6. If either read id were 0x7F6, the list would stay at two
        // entries.
        if (blankData == 0) {
          var forAdd = new BaseDataSettings();
          forAdd.id = blankDataId;
          forAdd.settings = -1;
          forAdd.settingString = string.Empty;
          baseData.instrumentAttributeList.Add(forAdd);
        }

        // A fixed run of seven Int32 values follows, from dataCount through targetNum. The
        // wavelength order in the file is maximum, pitch, then minimum.
        baseData.dataCount = mesFileDataStream.ReadInt32();
        baseData.outputCount = mesFileDataStream.ReadInt32();
        baseData.classify = mesFileDataStream.ReadInt32();
        baseData.maxWavelength = mesFileDataStream.ReadInt32();
        baseData.pitch = mesFileDataStream.ReadInt32();
        baseData.minWavelength = mesFileDataStream.ReadInt32();
        baseData.targetNum = mesFileDataStream.ReadInt32();
        baseData.targetName = MesFileData.getStringData(mesFileDataStream, encode);
        baseData.dummy1 = mesFileDataStream.ReadInt32();
        baseData.dummy2 = mesFileDataStream.ReadInt32();
        baseData.folderName = MesFileData.getStringData(mesFileDataStream, encode);

        // The tolerance block exists only when dataKind is 1. For other kinds the stream goes
        // straight from folderName to the ganz parameter count.
        if (baseData.dataKind == (byte)enuDataType.TARGET) {
          var toleranceItems = mesFileDataStream.ReadInt32();
          baseData.toleranceItemList = new List<ToleranceItem>();
          for (var needLoop = 0; needLoop < toleranceItems; needLoop++) {
            // Each item takes 13 bytes: an Int32 id, the upper limit as a single, the lower limit
            // as a single, then a flag byte.
            var item = new ToleranceItem();
            item.itemId = mesFileDataStream.ReadInt32();
            item.upperVal = mesFileDataStream.ReadSingle();
            item.lowerVal = mesFileDataStream.ReadSingle();
            item.useFlg = mesFileDataStream.ReadByte();
            baseData.toleranceItemList.Add(item);
          }

          var toleranceList = mesFileDataStream.ReadInt32();
          baseData.toleranceParameterList = new List<float>();
          for (var needLoop = 0; needLoop < toleranceList; needLoop++) {
            baseData.toleranceParameterList.Add(mesFileDataStream.ReadSingle());
          }

          // The second and third parameter lists appear only in files whose version number is at
          // least 9000000. In older files both stay null, and the reader moves straight on to the
          // autoTolerance byte.
          if (fileVersionNum >= 9000000) {
            var toleranceParameterCount2 = mesFileDataStream.ReadInt32();
            baseData.toleranceParameterList2 = new List<float>();
            for (var needLoop = 0; needLoop < toleranceParameterCount2; needLoop++) {
              baseData.toleranceParameterList2.Add(mesFileDataStream.ReadSingle());
            }

            var toleranceParameterCount3 = mesFileDataStream.ReadInt32();
            baseData.toleranceParameterList3 = new List<float>();
            for (var needLoop = 0; needLoop < toleranceParameterCount3; needLoop++) {
              baseData.toleranceParameterList3.Add(mesFileDataStream.ReadSingle());
            }
          }

          // Read after the optional lists, so for a TARGET record this byte's position depends on
          // the version check above.
          baseData.autoTolerance = mesFileDataStream.ReadByte();

          var autoToleranceList = mesFileDataStream.ReadInt32();
          baseData.autoToleranceParameterList = new List<float>();
          for (var needLoop = 0; needLoop < autoToleranceList; needLoop++) {
            baseData.autoToleranceParameterList.Add(mesFileDataStream.ReadSingle());
          }
        }

        // Read for every data kind, right after the tolerance block or, if there is none, right
        // after folderName.
        var ganzParamListCount = mesFileDataStream.ReadInt32();
        baseData.ganzParamList = new List<double>();
        for (var needLoop = 0; needLoop < ganzParamListCount; needLoop++) {
          baseData.ganzParamList.Add(mesFileDataStream.ReadDouble());
        }

        var hazeCount = mesFileDataStream.ReadInt32();
        baseData.hazeList = new List<double>();
        for (var needLoop = 0; needLoop < hazeCount; needLoop++) {
          baseData.hazeList.Add(mesFileDataStream.ReadDouble());
        }

        baseData.masterTargetNumber = mesFileDataStream.ReadInt32();
        baseData.mastarTargetName = MesFileData.getStringData(mesFileDataStream, encode);

        // Each supplementary entry is two encoded strings, title then value, followed by one byte
        // read as a boolean.
        var supplementaryCount = mesFileDataStream.ReadInt32();
        baseData.listOfSupplementary = new List<Supplementary>();
        for (var needLoop = 0; needLoop < supplementaryCount; needLoop++) {
          var supplementary = new Supplementary();
          supplementary.title = MesFileData.getStringData(mesFileDataStream, encode);
          supplementary.value = MesFileData.getStringData(mesFileDataStream, encode);
          supplementary.numeric = mesFileDataStream.ReadBoolean();
          baseData.listOfSupplementary.Add(supplementary);
        }

        // visualJudge, userName and uniqueId are read for every record regardless of version.
        baseData.visualJudge = mesFileDataStream.ReadByte();
        baseData.userName = MesFileData.getStringData(mesFileDataStream, encode);
        baseData.uniqueId = MesFileData.getStringData(mesFileDataStream, encode);

        // The version checks nest by value: a file at 2900000 or above also passes this test, so
        // in the stream gu always comes before the uuid list.
        if (fileVersionNum >= 2800000) {
          baseData.gu = mesFileDataStream.ReadDouble();
        }

        // Files below 2900000 have no uuid list, so listOfUuid stays null instead of becoming
        // empty. Each entry is a 2-byte unsigned value.
        if (fileVersionNum >= 2900000) {
          var counter = mesFileDataStream.ReadInt32();
          baseData.listOfUuid = new List<ushort>();
          for (var needLoop = 0; needLoop < counter; needLoop++) {
            baseData.listOfUuid.Add(mesFileDataStream.ReadUInt16());
          }
        }

        // For every version, this read closes the record and leaves the reader just past it.
        baseData.tag2 = MesFileData.getStringData(mesFileDataStream, encode);

      } catch (Exception ex) {
        // Any exception raised while reading, such as reaching the end of the stream, ends up
        // here. The message and stack trace are logged and null is returned. The reader is not
        // moved back here, so its position is wherever the failed read stopped.
        dataInfo = "Files are not standardized";
        dataInfo += "Error Information: " + ex.Message
          + "Error Location: " + ex.StackTrace
          + Environment.NewLine;
        TheLogger.Error("BaseData: " + codeMethodName
          + dataInfo, "param file original format.",
          "File: ", 731);
        baseData = null;
      }
      // Callers must check for null before using the result.
      return baseData;
    }
  }
  // Device attribute class.
  public class BaseDataSettings {
    // indentification ID.
    private int _id;
    /// <summary>
    /// getBaseData reads id, settings and settingString in that order. The entry it adds itself for
    /// id 0x7F6 uses settings -1 and an empty string.
    /// </summary>
    private int _settings; // setting.
    private string _settingString; // setting string.

    public int id { get => _id; set => _id = value; } // indentification ID.
    public int settings { get => _settings; set => _settings = value; } // setting.
    public string settingString { get => _settingString; set => _settingString = value; } // setting string.
  }
  // Tolerance item class.
  public class ToleranceItem {
    // tolerance item indentification ID.
    private int _itemId;
    // tolerance item upper limit.
    private float _upperVal;
    // tolerance item lower limit.
    private float _lowerVal;
    // tolerance item available flag.
    private byte _useFlg;

    // tolerance item indentification ID.
    public int itemId { get => _itemId; set => _itemId = value; }
    /// <summary>
    /// Read as 4-byte singles, upper before lower. Neither value is checked against the other while
    /// reading.
    /// </summary>
    public float upperVal { get => _upperVal; set => _upperVal = value; } // tolerance item upper limit.
    public float lowerVal { get => _lowerVal; set => _lowerVal = value; } // tolerance item lower limit.
    /// <summary>
    /// Stored as the raw byte read from the file, with no conversion to a boolean.
    /// </summary>
    public byte useFlg { get => _useFlg; set => _useFlg = value; } // tolerance item available flag.
  }
  // Supplementary info class.
  public class Supplementary {
    // supplementary info title.
    private string _title;
    private string _value; // supplementary info value.
    /// <summary>
    /// Filled by BinaryReader.ReadBoolean, which reads one byte and treats any nonzero value as
    /// true.
    /// </summary>
    private bool _numeric; // numeric formatting.

    // supplementary info title.
    public string title { get => _title; set => _title = value; }
    /// <summary>
    /// Holds the decoded string as read, even when numeric is true; nothing here converts it to a
    /// number.
    /// </summary>
    public string value { get => _value; set => _value = value; } // supplementary info value.
    public bool numeric { get => _numeric; set => _numeric = value; } // numeric formatting.
  }
}
