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
  /// Ascending distance from position; exact ties compare equal.
  /// </summary>
  public virtual int Compare( LevelObject i_levelObjectA, LevelObject i_levelObjectB ) {
    float distanceToA = Vector3.Distance( position, i_levelObjectA.transform.position );
    float distanceToB = Vector3.Distance( position, i_levelObjectB.transform.position );
    // Distances are recomputed on every comparison, so a sort is O(n log n) square roots.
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
  /// Descending distance, the reverse of the Nearest comparers.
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
public class LevelObjectComparer_Random : IComparer<LevelObject>
{
  public LevelObjectComparer_Random()
  {
  }
  private Dictionary<LevelObject, float> keys = new Dictionary<LevelObject, float>();
  private int keysFrame = -1;
  private float KeyOf( LevelObject levelObject )
  {
    float key;
    if( keysFrame != Time.frameCount )
    {
      keys.Clear();
      keysFrame = Time.frameCount;
    }
    if( !keys.TryGetValue( levelObject, out key ) )
    {
      key = Random.value;
      keys[ levelObject ] = key;
    }
    return key;
  }
  /// <summary>
  /// Gives each object a random key on first use in a frame and orders by it, so comparisons stay
  /// consistent within one sort while the shared instance still gives a new order each frame.
  /// </summary>
  public virtual int Compare( LevelObject levelObjectA, LevelObject levelObjectB )
  {
    float keyA = KeyOf( levelObjectA );
    float keyB = KeyOf( levelObjectB );
    if( keyA == keyB ) return 0;
    return ( keyA > keyB ) ? 1 : -1;
  }
}
public class AvatarComparer_Random : IComparer<Avatar>
{
  public AvatarComparer_Random()
  {
  }
  private Dictionary<Avatar, float> keys = new Dictionary<Avatar, float>();
  private int keysFrame = -1;
  private float KeyOf( Avatar avatar )
  {
    float key;
    if( keysFrame != Time.frameCount )
    {
      keys.Clear();
      keysFrame = Time.frameCount;
    }
    if( !keys.TryGetValue( avatar, out key ) )
    {
      key = Random.value;
      keys[ avatar ] = key;
    }
    return key;
  }
  public virtual int Compare( Avatar avatarA, Avatar avatarB )
  {
    float keyA = KeyOf( avatarA );
    float keyB = KeyOf( avatarB );
    if( keyA == keyB ) return 0;
    return ( keyA > keyB ) ? 1 : -1;
  }
}
