/*
 * Filters GameObjects into LevelObject or Avatar targets: Collect returns the component when every
 * test passes, and null otherwise. Each subclass calls base.Collect first, so the tests stack.
 * LevelObjectSelector checks state and activation flags, the Sphere variant adds a distance test,
 * and the Sector variant adds an angle test inside that distance. AvatarSelector checks owner
 * inclusion, death, search exclusion and group, and has the same Sphere and Sector layering plus a
 * sphere centered on a fixed position.
 */
using UnityEngine;

//========================================
// Selector classes
//========================================
public class GameObjectSelector<T> where T : UnityEngine.MonoBehaviour
{
  /// <summary>
  /// GetComponent gives null when the component is missing, and every subclass treats null as
  /// rejection.
  /// </summary>
  public virtual T Collect( GameObject i_gameObject ) {
    return i_gameObject.GetComponent< T >();
  }
}

//========================================
// level object selector
//========================================
public class LevelObjectSelector : GameObjectSelector< LevelObject >
{
  /// <summary>
  /// The two flags act as an OR: an object passes if it has either selected activation mode
  /// enabled.
  /// </summary>
  public     bool       isSelectAutoHit;
  public     bool       isSelectTrigger;
  public LevelObjectSelector( bool i_isSelectAutoHit, bool i_isSelectTrigger )
  {
    isSelectAutoHit = i_isSelectAutoHit;
    isSelectTrigger = i_isSelectTrigger;
  }
  public override LevelObject Collect( GameObject i_gameObject )
  {
    LevelObject levelObject = base.Collect( i_gameObject );
    if( null == levelObject ) return null;

    // check basic thing.
    if( levelObject.isComplete ) return null;
    // Completed or already activated objects are never returned, whatever the flags.
    if( levelObject.isActivate ) return null;
    // check details.
    if( isSelectAutoHit == true && levelObject.activateOnHit       == true ) return levelObject;
    // With both flags false, nothing passes.
    if( isSelectTrigger == true && levelObject.activateOnTriggerEnter == true ) return levelObject;
    
    return null;
  }
}
public class LevelObjectSelector_Sphere : LevelObjectSelector
{
  public     Avatar     owner;
  public     float      radius;
  public LevelObjectSelector_Sphere( Avatar i_avatarOwner, float i_fRadius, bool i_isSelectAutoHit, bool i_isSelectTrigger ) : base( i_isSelectAutoHit, i_isSelectTrigger )
  {
    owner  = i_avatarOwner;
    radius = i_fRadius;
  }
  public override LevelObject Collect( GameObject i_gameObject )
  {
    // start
    LevelObject levelObject = base.Collect( i_gameObject );
    if( null == levelObject ) return null;

    float distance = Vector3.Distance( owner.transform.position, levelObject.transform.position );
    // The object's radius widens the range: with radius 5 and object radius 1, distances up to 6
    // pass.
    if( radius + levelObject.radius < distance ) return null;
    return levelObject;
  }
}
public class LevelObjectSelector_Sector : LevelObjectSelector_Sphere
{
  public     float      angle;
  public     float      nearRadius;
  public LevelObjectSelector_Sector( Avatar i_avatarOwner, float i_fRadius, float i_fAngle, float i_fNearRadius, bool i_isSelectAutoHit, bool i_isSelectTrigger ) : base( i_avatarOwner, i_fRadius, i_isSelectAutoHit, i_isSelectTrigger )
  {
    angle      = i_fAngle;
    nearRadius = i_fNearRadius;
  }
  public override LevelObject Collect( GameObject i_gameObject )
  {
    LevelObject levelObject = base.Collect( i_gameObject );
    if( null == levelObject ) return null;
    
    // colliders's 'radius', 'cosine value' between direction and angle from owner, 'tangent value' of angle from owner.
    float cosineValue90 = Mathf.Cos( 90 * Mathf.Deg2Rad );
    // The object passes when dot >= cos(angle), so angle is measured on each side of forward and
    // the sector is 2×angle wide; angle 45 needs dot >= 0.707. cos 90 is about 0, so the
    // near-circle test above accepts anything in the front half within nearRadius plus the object
    // radius.
    float cosineValue   = Mathf.Cos( angle * Mathf.Deg2Rad );
    // The tangent gives the sector's half-width per unit of forward distance, used in the edge
    // test below.
    float tangentValue  = Mathf.Tan( angle * Mathf.Deg2Rad );
    
    // owner's forward vector.
    Vector3 ownerForwardVector = this.owner.transform.forward;
    Vector3 ownerDirection     = ownerForwardVector.normalized;
    // Angle and distance here use transform positions; overall range was already checked by the
    // Sphere base.
    Vector3 ownerPosition      = this.owner.transform.position;
    // another's position
    Vector3 areaDirection = (levelObject.transform.position - ownerPosition).normalized;
    
    // distance between owner and another.
    float distanceToAnother = Vector3.Distance( levelObject.transform.position, ownerPosition );
    
    // 'dot value' is cosine between two vectors.
    float dotValue = Vector3.Dot( ownerDirection, areaDirection );
    
    // another is in sector.
    if( dotValue >= cosineValue ) return levelObject;
    
    // check near radius.
    float radiusContainNear = levelObject.radius;
    // in near circle
    if( dotValue >= cosineValue90 && distanceToAnother <= nearRadius + radiusContainNear ) return levelObject;
    
    // calculation screw fitting position
    float sineValue                 = Mathf.Sqrt( 1.0f - (dotValue * dotValue) );
    // sin of the angle to forward times the distance gives the object's perpendicular offset from
    // the forward line; dot times distance is its depth along forward, and depth times tan(angle)
    // is the sector's half-width at that depth.
    float distanceFromUnit2CircumCt = distanceToAnother * sineValue;
    // An object whose center is outside the edge still passes if its radius reaches inside it.
    // With angle 30, distance 10 and dot 0.8: offset is 6 and half-width is 8×0.577 = 4.62, so
    // radius 1.5 passes (4.5 < 4.62) and radius 1 fails (5).
    float distanceFromCircumCtoArc  = distanceToAnother * dotValue * tangentValue;
    // calculation result.
    if( distanceFromUnit2CircumCt - radiusContainNear < distanceFromCircumCtoArc ) return levelObject;

    // failed to find.
    return null;
  }
}

//========================================
// avatar selector
//========================================
public class AvatarSelector : GameObjectSelector< Avatar >
{
  /// <summary>
  /// The group mode is compared against owner.Group; all skips the group test.
  /// </summary>
  public enum eSelectGroup
  {
    all   = 0,
    same  = 1,
    other = 2
  }
  /// <summary>
  /// The same and other modes read owner.Group, so they need a non-null owner.
  /// </summary>
  public     Avatar       owner;
  public     bool         isIncludeOwner;
  public     eSelectGroup selectGroup;
  public AvatarSelector( Avatar i_avatarOwner, bool i_isIncludeOwner, eSelectGroup i_eSelectGroup )
  {
    owner          = i_avatarOwner;
    isIncludeOwner = i_isIncludeOwner;
    selectGroup    = i_eSelectGroup;
  }
  /// <summary>
  /// Uses AvatarManager.FindAvatar instead of the base GetComponent lookup.
  /// </summary>
  public override Avatar Collect( GameObject i_gameObject )
  {
    // avatar can contain avatar only.
    Avatar avatar = AvatarManager.instance.FindAvatar( i_gameObject );
    // Checks run in order: owner inclusion, death, search exclusion, then group.
    if( null == avatar ) return null;

    // does need to check including owner
    if( ( owner == avatar ) && isIncludeOwner == false ) return null;
    // check alive status.
    if( avatar.formula.isDead ) return null;

    // check excluding target
    if( true == avatar.excludingTargetBySearch )
      return null;
    
    // check group
    switch( selectGroup ) {
      case eSelectGroup.same:
        if( owner.Group != avatar.Group ) return null;
        break;
      case eSelectGroup.other:
        if( owner.Group == avatar.Group ) return null;
        break;
      // all: any group passes.
      default:
        break;
    }
    
    return avatar;
  }
}
public class AvatarSelector_Sphere : AvatarSelector
{
  public     float        radius;
  public AvatarSelector_Sphere( Avatar i_avatarOwner, bool i_isIncludeOwner, AvatarSelector.eSelectGroup i_eSelectGroup, float i_fRadius ) : base( i_avatarOwner, i_isIncludeOwner, i_eSelectGroup )
  {
    radius  = i_fRadius;
  }
  public override Avatar Collect( GameObject i_gameObject )
  {
    // start
    Avatar avatar = base.Collect( i_gameObject );
    // Avatars without a figure are rejected because the range test needs the targeting pivot.
    if( null == avatar || null == avatar.figure ) return null;
    
    // Distance is measured from the owner to the avatar's targeting pivot, not to its transform;
    // radius 4 with avatar radius 1 passes up to distance 5.
    float distance = Vector3.Distance( owner.transform.position, avatar.figure.targetingPivotTransform.position );
    if( radius + avatar.radius < distance ) return null;
    
    return avatar;
  }
}
public class AvatarSelector_SphereFromPosition : AvatarSelector
{
  public float   radius;
  public Vector3 position = Vector3.zero;
  public AvatarSelector_SphereFromPosition( Avatar i_avatarOwner, bool i_isIncludeOwner, AvatarSelector.eSelectGroup i_eSelectGroup, float i_fRadius, Vector3 i_vPosition )
    : base( i_avatarOwner, i_isIncludeOwner, i_eSelectGroup )
  {
    radius   = i_fRadius;
    position = i_vPosition;
  }
  public override Avatar Collect( GameObject i_gameObject )
  {
    // start
    Avatar avatar = base.Collect( i_gameObject );
    if( null == avatar || null == avatar.figure ) return null;
    
    // The center is the stored position rather than the owner; the owner still takes part in the
    // inclusion and group tests in base.
    float distance = Vector3.Distance( position, avatar.figure.targetingPivotTransform.position );
    if( radius + avatar.radius < distance ) return null;
    
    return avatar;
  }
}
public class AvatarSelector_Sector : AvatarSelector_Sphere
{
  public     float        angle;
  public     float        nearRadius;
  public AvatarSelector_Sector( Avatar i_avatarOwner, bool i_isIncludeOwner, AvatarSelector.eSelectGroup i_eSelectGroup,
                                float i_fRadius, float i_fAngle, float i_fNearRadius)
    : base( i_avatarOwner, i_isIncludeOwner, i_eSelectGroup, i_fRadius )
  {
    angle      = i_fAngle;
    nearRadius = i_fNearRadius;
  }
  public override Avatar Collect( GameObject i_gameObject )
  {
    // Base has already applied the sphere range against the targeting pivot; the angle test below
    // uses the avatar's transform position instead.
    Avatar avatar = base.Collect( i_gameObject );
    if( null == avatar ) return null;
    
    // colliders's 'radius', 'cosine value' between direction and angle from owner, 'tangent value' of angle from owner.
    float cosineValue90 = Mathf.Cos( 90 * Mathf.Deg2Rad );
    // Same test as LevelObjectSelector_Sector: the avatar passes inside angle on either side of
    // forward, or in the front half within nearRadius plus its radius.
    float cosineValue   = Mathf.Cos( angle * Mathf.Deg2Rad );
    float tangentValue  = Mathf.Tan( angle * Mathf.Deg2Rad );
    
    // owner's forward vector.
    Vector3 ownerForwardVector = this.owner.transform.forward;
    Vector3 ownerDirection     = ownerForwardVector.normalized;
    // The owner's transform gives both the apex and the forward direction of the sector.
    Vector3 ownerPosition      = this.owner.transform.position;
    // another's position
    Vector3 areaDirection = (avatar.transform.position - ownerPosition).normalized;
    
    // distance between owner and another.
    float distanceToAnother = Vector3.Distance( avatar.transform.position, ownerPosition );
    
    // 'dot value' is cosine between two vectors.
    float dotValue = Vector3.Dot( ownerDirection, areaDirection );
    
    // another is in sector.
    if( dotValue >= cosineValue ) return avatar;
    
    // check near radius.
    float radiusContainNear = avatar.radius;
    // in near circle
    if( dotValue >= cosineValue90 && distanceToAnother <= nearRadius + radiusContainNear ) return avatar;
    
    // calculation screw fitting position
    float sineValue                 = Mathf.Sqrt( 1.0f - (dotValue * dotValue) );
    // This is the perpendicular offset of the avatar from the owner's forward line, compared below
    // with the sector's half-width at its depth.
    float distanceFromUnit2CircumCt = distanceToAnother * sineValue;
    // As in the level-object sector: with angle 30, distance 10 and dot 0.8, the half-width is
    // 4.62 against an offset of 6, so only avatars with a radius above 1.38 pass.
    float distanceFromCircumCtoArc  = distanceToAnother * dotValue * tangentValue;
    // calculation result.
    if( distanceFromUnit2CircumCt - radiusContainNear < distanceFromCircumCtoArc ) return avatar;
    
    // failed to find.
    return null;
  }
}
