/*
 * Stores typed key/value entries in a flat list and converts whole trees of these objects to and
 * from a compact binary form. Setters append a DataValue, and getters scan for the first entry
 * with the key, returning the default when the key is absent or holds another type. ToBytes first
 * walks the tree to build a shared string table of keys and string values. It then writes the
 * version and the table, and each object writes a short type, its tagged entries and an
 * EndOfObject marker, with strings as short table indices. FromBytes loads the version and table
 * into static fields and rebuilds objects recursively, so those static fields are shared by every
 * read and write.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Data object - DO NOT USE SAVE INTERNALY!
/// </summary>
public class DataObject
{
  #region Private Types

  /// <summary>
  /// One entry; type selects which field holds the payload: iValue for Int, fValue for Float and
  /// oValue for every other kind.
  /// </summary>
  struct DataValue
  {

    public string key;
    public DataType type;

    public float fValue;
    public int iValue;
    public object oValue;

    public DataValue( string key, float value )
    {
      this.key = key;
      type = DataType.Float;
      this.iValue = 0;
      this.fValue = value;
      this.oValue = null;
    }

    public DataValue( string key, int value )
    {
      this.key = key;
      type = DataType.Int;
      this.iValue = value;
      this.fValue = 0;
      this.oValue = null;
    }

    public DataValue( string key, DataType type, object value )
    {
      this.key = key;
      this.type = type;
      this.iValue = 0;
      this.fValue = 0;
      this.oValue = value;
    }
  }

  /// <summary>
  /// Tag written before each entry. Values from 100 encode an int of 0, 1 or -1 with no payload,
  /// and EndOfObject closes an object's entry list; tags are written as shorts in current streams.
  /// </summary>
  enum DataType
  {
    Int,
    Float,
    String,
    Object,
    IntArray,
    FloatArray,
    StringArray,
    ObjectArray,
    ObjectArray2,

    Int_Zero = 100,
    Int_One = 101,
    Int_MinusOne = 102,

    Null = 998,
    EndOfObject = 999
  }

  #endregion
  #region Public Data

  /// <summary>
  /// Gets or sets the data object type. Might be usefull.
  /// </summary>
  /// <value>The type.</value>
  public int type = 0;

  #endregion

  #region Private Data

  /// <summary>
  /// Entries in insertion order; keys are not unique because every setter only appends.
  /// </summary>
  List<DataValue> dataList = new List<DataValue>(8);
  /// <summary>
  /// Set by FindValue and read by the getter right after it returns true.
  /// </summary>
  int findInd = -1;

  /// <summary>
  /// Written over each slot by Clear so the list stops referencing old payloads.
  /// </summary>
  static DataValue emptyDataValue = default(DataValue);

  #endregion
  #region Test Data

  /// <summary>
  /// Version written by ToBytes; FromBytes returns null for a stream with a higher version.
  /// </summary>
  static int VERSION = 4097;

  /// <summary>
  /// Streams at or above these versions use 16-bit type tags and a string table; older ones use
  /// 32-bit tags and inline strings.
  /// </summary>
  static int VERSION_USE_SHORT_DATA_TYPE = 4097;
  static int VERSION_USE_STRING_TABLE = 4097;
  
  /// <summary>
  /// Version of the stream being read, set by FromBytes and consulted by every nested read.
  /// </summary>
  static int currentVersion = 0;

  /// <summary>
  /// Maps each string to its table index while writing; readStringTable serves as the index-ordered
  /// list while writing and as the decoded table while reading.
  /// </summary>
  static Dictionary<string, int> writeStringTrable = new Dictionary<string, int>( 512 );
  static List<string> readStringTable = new List<string>( 512 );
  #endregion

  #region Internal Logic

  /// <summary>
  /// Linear scan returning the earliest match, so with duplicate keys a later Set for the same key
  /// is never seen by a getter.
  /// </summary>
  bool FindValue( string key )
  {
    findInd = -1;
  	for (int i =0; i < dataList.Count; i++)
  	{
      if ( dataList[ i ].key == key )
      {
        findInd = i;
        return true;
      }
  	}
    return false;
  }

  void AddValue( DataValue value )
  { 
    dataList.Add( value );
  }
  #endregion

  #region Public Interface

  /// <summary>
  /// The default is also returned when the key holds another type: after SetFloat("x", 1f),
  /// GetInt("x", 5) returns 5.
  /// </summary>
  public int GetInt( string key, int defaultValue )
  {
    if ( FindValue( key ) )
    {
      DataValue val = dataList[ findInd ];
      if ( val.type == DataType.Int ) return val.iValue;
    }
    return defaultValue;
  }

  /// <summary>
  /// Appends even when the key already exists, so it does not replace an earlier value.
  /// </summary>
  public void SetInt( string key, int value )
  {
    AddValue( new DataValue( key, value ) );
  }

  public float GetFloat( string key, float defaultValue )
  {
    if ( FindValue( key ) )
    {
      DataValue val = dataList[ findInd ];
      if ( val.type == DataType.Float ) return val.fValue;
    }
    return defaultValue;
  }

  public void SetFloat( string key, float value )
  {
    AddValue( new DataValue( key, value ) );
  }

  public string GetString( string key, string defaultValue )
  {
    if ( FindValue( key ) )
    {
      DataValue val = dataList[ findInd ];
      if ( val.type == DataType.String ) return (string)val.oValue;
    }
    return defaultValue;
  }

  public void SetString( string key, string value )
  {
    AddValue( new DataValue( key, DataType.String, value ) );
  }

  public DataObject GetDataObject( string key, DataObject defaultValue )
  {
    if ( FindValue( key ) )
    {
      DataValue val = dataList[ findInd ];
      if ( val.type == DataType.Object ) return (DataObject)val.oValue;
    }
    return defaultValue;
  }

  public void SetDataObject( string key, DataObject value )
  {
    AddValue( new DataValue( key, DataType.Object, value ) );
  }

  public int[] GetIntArray( string key, int[] defaultValue )
  {
    if ( FindValue( key ) )
    {
      DataValue val = dataList[ findInd ];
      if ( val.type == DataType.IntArray ) return (int[])val.oValue;
    }
    return defaultValue;
  }

  public void SetIntArray( string key, int[] value )
  {
    AddValue( new DataValue( key, DataType.IntArray, value ) );
  }

  public float[] GetFloatArray( string key, float[] defaultValue )
  {
    if ( FindValue( key ) )
    {
      DataValue val = dataList[ findInd ];
      if ( val.type == DataType.FloatArray ) return (float[])val.oValue;
    }
    return defaultValue;
  }

  public void SetFloatArray( string key, float[] value )
  {
    AddValue( new DataValue( key, DataType.FloatArray, value ) );
  }

  public string[] GetStringArray( string key, string[] defaultValue )
  {
    if ( FindValue( key ) )
    {
      DataValue val = dataList[ findInd ];
      if ( val.type == DataType.StringArray ) return (string[])val.oValue;
    }
    return defaultValue;
  }

  public void SetStringArray( string key, string[] value )
  {
    AddValue( new DataValue( key, DataType.StringArray, value ) );
  }

  public DataObject[] GetDataObjectArray( string key, DataObject[] defaultValue )
  {
    if ( FindValue( key ) )
    {
      DataValue val = dataList[ findInd ];
      if ( val.type == DataType.ObjectArray ) return (DataObject[])val.oValue;
    }
    return defaultValue;
  }

  public void SetDataObjectArray( string key, DataObject[] value )
  {
    AddValue( new DataValue( key, DataType.ObjectArray, value ) );
  }

  public DataObject[][] GetDataObjectArray2( string key, DataObject[][] defaultValue )
  {
    if ( FindValue( key ) )
    {
      DataValue val = dataList[ findInd ];
      if ( val.type == DataType.ObjectArray2 ) return (DataObject[][])val.oValue;
    }
    return defaultValue;
  }

  public void SetDataObjectArray2( string key, DataObject[][] value )
  {
    AddValue( new DataValue( key, DataType.ObjectArray2, value ) );
  }

  /// <summary>
  /// Resets type and blanks each slot before emptying the list, dropping references held in oValue.
  /// </summary>
  public void Clear()
  {
    type = 0;
  	for (int i = dataList.Count - 1; i >= 0; --i)
  	{
      dataList[ i ] = emptyDataValue;
  	}
    dataList.Clear();
  }

  /// <summary>
  /// Reads the Int32 version, returns null for newer versions, loads the string table when the
  /// version uses one, then parses the root object from the same reader.
  /// </summary>
  public static DataObject FromBytes( byte[] bytes )
  {
    MemoryStream ms = new MemoryStream( bytes );

    BinaryReader br = new BinaryReader( ms );
    currentVersion = br.ReadInt32();

    if ( currentVersion > VERSION ) return null;
    if ( currentVersion >= VERSION_USE_STRING_TABLE )
    {
      readStringTable.Clear();
      int size = ReadCount( br, 1 );
      for ( int i = 0; i < size; i++ )
      {
        readStringTable.Add( br.ReadString() );
      }
    }

     return FromBytes( br );
  }

  /// <summary>
  /// Table-based streams store each string as a 16-bit index into readStringTable; an index outside
  /// the table throws InvalidDataException.
  /// </summary>
  static string ReadStringFromBR( BinaryReader br )
  {
    if ( currentVersion >= VERSION_USE_STRING_TABLE )
    {
      int index = br.ReadInt16();
      if ( index < 0 || index >= readStringTable.Count )
      {
        throw new InvalidDataException( "Invalid string table index " + index );
      }
      return readStringTable[ index ];
    }
    return br.ReadString();
  }

  /// <summary>
  /// Rejects counts that cannot fit in the bytes left: with elementSize 4 and 30 bytes remaining,
  /// 30 / 4 = 7, so a count of 10 throws.
  /// </summary>
  static int ReadCount( BinaryReader br, int elementSize )
  {
    int count = br.ReadInt32();
    long remaining = br.BaseStream.Length - br.BaseStream.Position;
    if ( count < 0 || count > remaining / elementSize )
    {
      throw new InvalidDataException( "Invalid element count " + count );
    }
    return count;
  }

  /// <summary>
  /// Reads the object's type, then entries until EndOfObject. A tag not handled by the switch is
  /// consumed without reading a key or payload.
  /// </summary>
  static DataObject FromBytes( BinaryReader br )
  {
    DataObject ret = DataSerializerPool.GetDataObject();
    if ( currentVersion >= VERSION_USE_SHORT_DATA_TYPE ) ret.type = br.ReadInt16(); 
    else  ret.type = br.ReadInt32();

    DataType type;
    do
    {
      // The tag width must match the writer: current streams use shorts, older ones Int32.
      if ( currentVersion >= VERSION_USE_SHORT_DATA_TYPE ) type = (DataType)br.ReadInt16();
      else type = (DataType)br.ReadInt32();

      switch ( type )
      {
        
        case DataType.Int:
          {
            string key = ReadStringFromBR( br );
            ret.SetInt( key, br.ReadInt32() );
          }
          break;

        case DataType.Float:
          {
            string key = ReadStringFromBR( br );
            ret.SetFloat( key, br.ReadSingle() );
          }
          break;

        case DataType.String:
          {
            string key = ReadStringFromBR( br );
            string val = ReadStringFromBR( br );
            ret.SetString( key, val );
          }
          break;

        case DataType.Object:
          {
            string key = ReadStringFromBR( br );
            // Recursive; the nested object's entries and its EndOfObject are consumed before this
            // loop continues.
            ret.SetDataObject( key, FromBytes( br ) );
          }
          break;

        case DataType.IntArray:
          {
            string key = ReadStringFromBR( br );
            // Each int takes 4 bytes, so ReadCount bounds the count by the remaining bytes divided
            // by 4.
            int count = ReadCount( br, 4 );
            int[] arr = DataSerializerPool.GetIntArray( count );
            for ( int i = 0; i < count; i++ ) arr[ i ] = br.ReadInt32();
            ret.SetIntArray( key, arr );
          }
          break;

        case DataType.FloatArray:
          {
            string key = ReadStringFromBR( br );
            int count = ReadCount( br, 4 );
            float[] arr = DataSerializerPool.GetFloatArray( count );
            for ( int i = 0; i < count; i++ ) arr[ i ] = br.ReadSingle();
            ret.SetFloatArray( key, arr );
          }
          break;

        case DataType.StringArray:
          {
            string key = ReadStringFromBR( br );
            // Each string index takes at least one byte here, so element size 1 is the loosest
            // bound.
            int count = ReadCount( br, 1 );
            string[] arr = DataSerializerPool.GetStringArray( count );
            for ( int i = 0; i < count; i++ ) arr[ i ] = ReadStringFromBR( br );
            ret.SetStringArray( key, arr );
          }
          break;

        // Compact int tags carry only the key; the value is implied by the tag.
        case DataType.Int_Zero:
          {
            string key = ReadStringFromBR( br );
            ret.SetInt( key, 0 );
          }
          break;

        case DataType.Int_One:
          {
            string key = ReadStringFromBR( br );
            ret.SetInt( key, 1 );
          }
          break;
        case DataType.Int_MinusOne:
          {
            string key = ReadStringFromBR( br );
            ret.SetInt( key, -1 );
          }
          break;

        case DataType.ObjectArray:
          {
            string key = ReadStringFromBR( br );
            int count = ReadCount( br, 1 );

            DataObject[] arr = DataSerializerPool.GetDataObjectArray( count );
            for ( int i = 0; i < count; i++ )
            {
              arr[ i ] = FromBytes( br );
            }

            // An ObjectArray under the key "chunks" is stored as a one-row ObjectArray2, so it
            // must be fetched with GetDataObjectArray2, not GetDataObjectArray.
            if ( key == "chunks" )
            {
              ret.SetDataObjectArray2( key, new DataObject[][] { arr } );
            }
            else
            {
              ret.SetDataObjectArray( key, arr );
            }
          }
          break;

        case DataType.ObjectArray2:
          {
            string key = ReadStringFromBR( br );
            // Each row needs at least its 4-byte length, hence element size 4 for the outer count.
            int count = ReadCount( br, 4 );

            DataObject[][] arr = new DataObject[ count ][];
            for ( int i = 0; i < count; i++ )
            {
              // Row length is read as an Int32 matching the writer, bounded by the remaining
              // bytes.
              arr[ i ] = new DataObject[ ReadCount( br, 1 ) ];
              for ( int j = 0; j < arr[ i ].Length; j++ )
              {
                arr[ i ][ j ] = FromBytes( br );
              }
            }

            ret.SetDataObjectArray2( key, arr );
          }
          break;
      }

    } while ( type != DataType.EndOfObject );

    return ret;
  }

  /// <summary>
  /// Builds the string table from the whole tree, writes version, table count and strings, then the
  /// root object; both tables are cleared afterwards.
  /// </summary>
  public static byte[] ToBytes( DataObject dataObject )
  {
    MemoryStream ms = new MemoryStream();

    BinaryWriter bw = new BinaryWriter( ms );

    // reset tables
    writeStringTrable.Clear();
    // Cleared before UpdateKeys so table indices start at 0 for this write.
    readStringTable.Clear();
    UpdateKeys( dataObject );

    // Indices are written as shorts; past 10000 strings the error is logged and an empty array is
    // returned.
    if ( readStringTable.Count > 10000 )
    {
      UnityEngine.Debug.LogError( "TOO MANY KEYS!!!! " + readStringTable.Count );
      return new byte[ 0 ];
    }

    // write str table
    bw.Write( VERSION );
    bw.Write( readStringTable.Count );
    for ( int i = 0; i < readStringTable.Count; i++ )
    {
      bw.Write( readStringTable[ i ] );
    }

    dataObject.ToBytes( bw );

    writeStringTrable.Clear();
    readStringTable.Clear();

    bw.Flush();
    ms.Flush();

    return ms.ToArray();
  }

  /// <summary> Creates tables with all string in dataObject </summary>
  static void UpdateKeys( DataObject dataObject )
  {
    if ( null == dataObject ) return;

    List<DataValue> dataList = dataObject.dataList;
    for ( int i = 0; i < dataList.Count; i++ )
    {
      DataValue val = dataList[ i ];
      AddKey( val.key );
      if ( val.type == DataType.String )
      {
        AddKey( (string)val.oValue );
      }
      else if ( val.type == DataType.StringArray )
      {
        string[] arr = (string[])val.oValue;
        if ( arr == null ) continue;
        for ( int j = 0; j < arr.Length; j++ )
        {
          // A null element is added as "" so the later lookup of arr[j] ?? "" in ToBytes finds an
          // index.
          AddKey( arr[ j ] ?? "" );
        }
      }
      else if ( val.type == DataType.Object )
      {
        // Recursion covers nested objects so their keys share one table with the root.
        UpdateKeys( (DataObject)val.oValue );
      }
      else if ( val.type == DataType.ObjectArray )
      {
        DataObject[] arr = (DataObject[])val.oValue;
        if ( arr == null ) continue;
        for ( int j = 0; j < arr.Length; j++ ) UpdateKeys( arr[ j ] );
      }
      else if ( val.type == DataType.ObjectArray2 )
      {
        DataObject[][] arr2 = (DataObject[][])val.oValue;
        if ( arr2 == null ) continue;
        for ( int j = 0; j < arr2.Length; j++ )
        {
          for ( int k = 0; k < arr2[ j ].Length; k++ )
          {
            UpdateKeys( arr2[ j ][ k ] );
          }
        }
      }
    }
  }

  /// <summary>
  /// The first occurrence takes the next index: strings "a", "b", "a" give a = 0 and b = 1.
  /// </summary>
  static void AddKey( string key )
  {
    if ( null == key ) return;
    if ( !writeStringTrable.ContainsKey( key ) )
    {
      writeStringTrable.Add( key, readStringTable.Count ); // fill write table
      readStringTable.Add( key );                          // fill read table
    }
  }

  /// <summary>
  /// Writes the type as a short, then the entries, then EndOfObject. Entries whose object payload
  /// is null are dropped entirely, so they read back as missing. A null element of an array is
  /// written as an empty string or an empty object.
  /// </summary>
  void ToBytes( BinaryWriter bw )
  {
    // Written as a short because the reader expects 16-bit types for the current version.
    bw.Write( (short)type );
    for ( int i = 0; i < dataList.Count; i++ )
    {
      DataValue val = dataList[ i ];
      switch ( val.type )
      {
        case DataType.Int:
          // Ints of -1, 0 and 1 are written as a tag and key index only: SetInt("hp", 1) writes
          // 101 and the index, 4 bytes instead of 8.
          if ( val.iValue == -1 )
          {
            bw.Write( (short)DataType.Int_MinusOne );
            // Every key lookup relies on UpdateKeys having added the key first; a key missing from
            // the table throws.
            bw.Write( (short)writeStringTrable[ val.key ] );
          }
          else if ( val.iValue == 0 )
          {
            bw.Write( (short)DataType.Int_Zero );
            bw.Write( (short)writeStringTrable[ val.key ] );
          }
          else if ( val.iValue == 1 )
          {
            bw.Write( (short)DataType.Int_One );
            bw.Write( (short)writeStringTrable[ val.key ] );
          }
          else
          {
            bw.Write( (short)val.type );
            bw.Write( (short)writeStringTrable[ val.key ] );
            bw.Write( val.iValue );
          }
          break;

        case DataType.Float:
          bw.Write( (short)val.type );
          bw.Write( (short)writeStringTrable[ val.key ] );
          bw.Write( val.fValue );
          break;

        case DataType.String:
          // A null string payload is skipped, which matches UpdateKeys never adding null.
          if ( val.oValue != null )
          {
            bw.Write( (short)val.type );
            bw.Write( (short)writeStringTrable[ val.key ] );
            bw.Write( (short)writeStringTrable[ (string)val.oValue ] );
          }
          break;

        case DataType.Object:
          if ( val.oValue != null )
          {
            bw.Write( (short)val.type );
            bw.Write( (short)writeStringTrable[ val.key ] );
            ( val.oValue as DataObject ).ToBytes( bw );
          }
          break;

        case DataType.IntArray:
          if ( val.oValue != null )
          {
            bw.Write( (short)val.type );
            bw.Write( (short)writeStringTrable[ val.key ] );

            int[] arr = (int[])val.oValue;
            // Array lengths are Int32, read back through ReadCount.
            bw.Write( arr.Length );
            for ( int j = 0; j < arr.Length; j++ ) bw.Write( arr[ j ] );
          }
          break;

        case DataType.FloatArray:
          if ( val.oValue != null )
          {
            bw.Write( (short)val.type );
            bw.Write( (short)writeStringTrable[ val.key ] );

            float[] arr = (float[])val.oValue;
            bw.Write( arr.Length );
            for ( int j = 0; j < arr.Length; j++ ) bw.Write( arr[ j ] );
          }
          break;

        case DataType.StringArray:
          if ( val.oValue != null )
          {
            bw.Write( (short)val.type );
            bw.Write( (short)writeStringTrable[ val.key ] );

            string[] arr = (string[])val.oValue;
            bw.Write( arr.Length );
            for ( int j = 0; j < arr.Length; j++ ) bw.Write( (short)writeStringTrable[ arr[ j ] ?? "" ] );
          }
          break;

        case DataType.ObjectArray:
          if ( val.oValue != null )
          {
            bw.Write( (short)val.type );
            bw.Write( (short)writeStringTrable[ val.key ] );

            DataObject[] arr = (DataObject[])val.oValue;
            bw.Write( arr.Length );
            // A null element becomes an empty DataObject, which reads back with type 0 and no
            // entries.
            for ( int j = 0; j < arr.Length; j++ ) ( arr[ j ] ?? new DataObject() ).ToBytes( bw );
          }
          break;

        case DataType.ObjectArray2:
          if ( val.oValue != null )
          {
            bw.Write( (short)val.type );
            bw.Write( (short)writeStringTrable[ val.key ] );

            DataObject[][] arr2 = (DataObject[][])val.oValue;
            bw.Write( arr2.Length );
            for ( int j = 0; j < arr2.Length; j++ )
            {
              // Each row's length precedes its objects, so rows of different lengths round-trip.
              bw.Write( arr2[ j ].Length );
              // this is chunk
              for ( int k = 0; k < arr2[ j ].Length; k++ )
              {
                // this in column
                ( arr2[ j ][ k ] ?? new DataObject() ).ToBytes( bw );
              }
            }
          }
          break;
      }
    }
    // Ends the reader's do-while loop for this object.
    bw.Write( (short)DataType.EndOfObject );
  }

  #endregion
}
