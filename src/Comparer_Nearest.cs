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
  /// <summary>
  /// Returns a random order for each call, which is inconsistent across comparisons; List.Sort with
  /// it may give a biased order or throw an InvalidOperationException.
  /// </summary>
  public virtual int Compare( LevelObject levelObjectA, LevelObject levelObjectB )
  {
    // Range is 0..100 inclusive, so 0 is returned about 1 time in 101.
    int random = Random.Range( 0, 101 );
    if( random == 50 ) return 0;
    return ( random > 50 ) ? 1 : -1;
  }
}
public class AvatarComparer_Random : IComparer<Avatar>
{
  public AvatarComparer_Random()
  {
  }
  public virtual int Compare( Avatar avatarA, Avatar avatarB )
  {
    int random = Random.Range( 0, 101 );
    if( random == 50 ) return 0;
    return ( random > 50 ) ? 1 : -1;
  }
}
