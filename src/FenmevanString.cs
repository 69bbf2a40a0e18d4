/*
 * Checks text against a static list of Unicode code-point ranges, which Init fills once on first
 * use. HasInvalidatedCharacters walks the string, merging each surrogate pair into one code point
 * before testing it, and returns true at the first code point inside any range.
 * AddInvalidateDataRange and ClearInvalidateData change the same shared list. Clearing does not
 * reset init, so cleared ranges are not refilled by a later check.
 */
using UnityEngine;
using System.Collections.Generic;


public class FenmevanString : MonoBehaviour {

  public  static readonly int CL = 13;
  public  static readonly int LF = 10;
  public  static readonly int TAB = 9;

  private static List< CharactorValidateRangeData > _charactorInvalidateRangeDataList = new List< CharactorValidateRangeData >();


  public class CharactorValidateRangeData
  {
    public int min;
    public int max;

    public CharactorValidateRangeData(int min, int max) { this.min = min; this.max = max; }
  }

  public static bool init = false;
  public static void Init()
  {
    if( init == false ) {
      AddInvalidateDataRange( 0x1F601, 0x1F64F ); // EMOTICON
      AddInvalidateDataRange( 0x1F680, 0x1F6C0 ); // TRANSPORT_AND_MAP
      AddInvalidateDataRange( 0x1F170, 0x1F251 ); // ENCLOSED
      AddInvalidateDataRange( 0x1F600, 0x1F636 ); // FEATURED_EMOTICON_1
      AddInvalidateDataRange( 0x1F30D, 0x1F567 ); // FEATURED_EMOTICON_2_1
      AddInvalidateDataRange( 0x1F300, 0x1F5FF ); // FEATURED_EMOTICON_2_2
      AddInvalidateDataRange( 0x1F600, 0x1F64F ); // FEATURED_EMOTICON_2_3
      AddInvalidateDataRange( 0x1F680, 0x1F6FF ); // FEATURED_EMOTICON_2_4

      AddInvalidateDataRange( 0xD800, 0xDFFF ); // UNICODE_SURROGATES_AREA
      AddInvalidateDataRange( 0x2600, 0x26FF ); // MISCELLANEOUS_SYMBOLS
      AddInvalidateDataRange( 0x2700, 0x27BF ); // DINGBATS

      AddInvalidateDataRange( 0xAC00, 0xD7AF ); // UKR
      init = true;
    }
  }

  public static void AddInvalidateDataRange( int min, int max )
  {
    _charactorInvalidateRangeDataList.Add( new CharactorValidateRangeData(min, max) );
  }

  public static void ClearInvalidateData()
  {
    _charactorInvalidateRangeDataList.Clear();
  }

  public static bool HasInvalidatedCharacters( string str )
  {
    Init();
    for( int i=0; i<str.Length; ++i )
    {
      // IsSurrogatePair tests str[i] and str[i+1] together; when they form a pair, they are
      // converted to one code point and i is advanced once more, so the low half is not tested on
      // its own. A lone surrogate is tested as its own char value, which falls inside the
      // D800..DFFF range added by Init.
      if( char.IsSurrogatePair( str, i ) )
      {
        int utf32 = char.ConvertToUtf32( str, i );
        ++i;
        if( HasInvalidateCharacter(utf32) == true ) return true;
      }
      else
      {
        if( HasInvalidateCharacter(str[i]) == true ) return true;
      }
    }

    return false;
  }

  private static bool HasInvalidateCharacter( int charNum )
  {
    for( int i=0; i < _charactorInvalidateRangeDataList.Count; ++i )
    {
      // Both ends are inclusive, and ranges may overlap because the first match returns.
      if( _charactorInvalidateRangeDataList[i].min <= charNum && charNum <= _charactorInvalidateRangeDataList[i].max ) return true;
    }
    return false;
  }

}
