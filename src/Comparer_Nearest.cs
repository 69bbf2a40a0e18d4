/*
 * Orders LevelObject and Avatar instances as IComparer, by straight-line distance from a stored
 * point (nearest first or farthest first), or in a random order. The distance comparers measure
 * Vector3.Distance to each item's transform on every call and return 0 only when both distances
 * are exactly equal. The random comparers look up per-item keys in FrameRandomKeys, which clears
 * its table whenever Time.frameCount changes, so a sort run within one frame sees one consistent
 * order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//========================================
// Comparer classes
//========================================
public class LevelObjectComparer_Nearest : IComparer<LevelObject>
{
  public Vector3 position;
  public LevelObjectComparer_Nearest( Vector3 i_vPosition )
  {
    position = i_vPosition;
  }
  /// <summary>
  /// Returns -1 when A is closer, so an ascending sort puts the nearest item first; distances 2 and
  /// 5 give -1, and 5 and 2 give 1.
  /// </summary>
  public virtual int Compare( LevelObject i_levelObjectA, LevelObject i_levelObjectB ) {
    float distanceToA = Vector3.Distance( position, i_levelObjectA.transform.position );
    float distanceToB = Vector3.Distance( position, i_levelObjectB.transform.position );
    if( distanceToA == distanceToB ) return 0;
    return ( distanceToA > distanceToB ) ? 1 : -1;
  }
}
public class AvatarComparer_Nearest : IComparer<Avatar>
{
  public Vector3 position;
  public AvatarComparer_Nearest( Vector3 i_vPosition )
  {
    position = i_vPosition;
  }
  public virtual int Compare( Avatar i_avatarA, Avatar i_avatarB )
  {
    float distanceToA = Vector3.Distance( position, i_avatarA.transform.position );
    float distanceToB = Vector3.Distance( position, i_avatarB.transform.position );
    if( distanceToA == distanceToB ) return 0;
    return ( distanceToA > distanceToB ) ? 1 : -1;
  }
}
public class LevelObjectComparer_Farthest : IComparer<LevelObject>
{
  public Vector3 basePosition;
  public LevelObjectComparer_Farthest( Vector3 position )
  {
    basePosition = position;
  }
  /// <summary>
  /// The sign is inverted: the closer item gets 1, so an ascending sort puts the farthest item
  /// first; distances 2 and 5 give 1.
  /// </summary>
  public virtual int Compare( LevelObject levelObjectA, LevelObject levelObjectB )
  {
    float distanceToA = Vector3.Distance( basePosition, levelObjectA.transform.position );
    float distanceToB = Vector3.Distance( basePosition, levelObjectB.transform.position );
    if( distanceToA == distanceToB ) return 0;
    return ( distanceToA < distanceToB ) ? 1 : -1;
  }
}
public class AvatarComparer_Farthest : IComparer<Avatar>
{
  public Vector3 basePosition;
  public AvatarComparer_Farthest( Vector3 position )
  {
    basePosition = position;
  }
  public virtual int Compare( Avatar avatarA, Avatar avatarB )
  {
    float distanceToA = Vector3.Distance( basePosition, avatarA.transform.position );
    float distanceToB = Vector3.Distance( basePosition, avatarB.transform.position );
    if( distanceToA == distanceToB ) return 0;
    return ( distanceToA < distanceToB ) ? 1 : -1;
  }
}
/// <summary>
/// Random sort keys for the random comparers: each object gets one on first use in a frame, so
/// comparisons stay consistent within one sort while a shared comparer still gives a new order each frame.
/// </summary>
public class FrameRandomKeys<T>
{
  private Dictionary<T, float> keys = new Dictionary<T, float>();
  private int keysFrame = -1;
  public float KeyOf( T item )
  {
    float key;
    if( keysFrame != Time.frameCount )
    {
      keys.Clear();
      keysFrame = Time.frameCount;
    }
    if( !keys.TryGetValue( item, out key ) )
    {
      // Random.value can repeat, so two items may get the same key and then compare as equal.
      key = Random.value;
      keys[ item ] = key;
    }
    return key;
  }
}
public class LevelObjectComparer_Random : IComparer<LevelObject>
{
  public LevelObjectComparer_Random()
  {
  }
  /// <summary>
  /// Each comparer instance owns its own key table, so two instances give independent orders within
  /// the same frame.
  /// </summary>
  private FrameRandomKeys<LevelObject> keys = new FrameRandomKeys<LevelObject>();
  public virtual int Compare( LevelObject levelObjectA, LevelObject levelObjectB )
  {
    // Float CompareTo on the keys: keys 0.2 and 0.7 give -1, so the item with the smaller key
    // sorts first.
    return keys.KeyOf( levelObjectA ).CompareTo( keys.KeyOf( levelObjectB ) );
  }
}
public class AvatarComparer_Random : IComparer<Avatar>
{
  public AvatarComparer_Random()
  {
  }
  private FrameRandomKeys<Avatar> keys = new FrameRandomKeys<Avatar>();
  public virtual int Compare( Avatar avatarA, Avatar avatarB )
  {
    return keys.KeyOf( avatarA ).CompareTo( keys.KeyOf( avatarB ) );
  }
}
