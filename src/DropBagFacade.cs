/*
 * Turns a drop-bag table index into a reward. The index is looked up in the game database, a
 * percentage roll decides whether anything drops, and a second roll picks the first Drop_Info
 * entry whose DropRange covers it. That entry spawns a gold or honor HUD effect with a random
 * amount, or a mana effect aimed at the player avatar. Preload_MpSoul creates the same mana prefab
 * far below the scene and attaches a DestroyTimer to it.
 */
using UnityEngine;

public class DropBagFacade
{
  public DropBagFacade()
  {

  }

  public static void Drop( int i_iDropBagIndex, Transform i_iTransform )
  {
    // Index 0 means no bag, so nothing is looked up.
    if( 0 == i_iDropBagIndex ) return;

    Record_DropBag lo_dropBagRecord = GameKernel.GameDatabase.FindRecord( "Table_DropBag", i_iDropBagIndex ) as Record_DropBag;
    if( null == lo_dropBagRecord )
    {
      Debug.LogWarning( "File failed DropBag : " + i_iDropBagIndex );
      return;
    }

    // Range(1, 101) gives 1..100; with DropPercent 30, rolls 1..30 drop and 31..100 return with
    // nothing.
    int dropPercentage = UnityEngine.Random.Range( 1, 101 );
    if( dropPercentage > lo_dropBagRecord.DropPercent ) {
      return;
    }

    // The integer Range excludes its upper bound, so RandomRange 10 rolls 1..9. Entries are
    // scanned in list order, so with DropRange values 4 and 9, a roll of 3 picks the first and 7
    // picks the second; if no entry reaches the roll, nothing drops.
    int randomRange = UnityEngine.Random.Range( 1, lo_dropBagRecord.RandomRange );
    foreach( Drop_Info lo_dropInfo in lo_dropBagRecord.DropInfoList )
    {
      if( lo_dropInfo.DropRange >= randomRange ) {
        DropBagFacade.Drop( lo_dropInfo, i_iTransform );
        break;
      }
    }
  }

  public static void Drop( Drop_Info i_dropInfo, Transform i_iTransform )
  {
    switch( i_dropInfo.Name ) {
    case Drop_Info.eType.gold:
      // The integer Range excludes QuantityMax, so quantities 5 and 10 give 5..9.
      UI_HUD_Facade.Create_UI_HUD_Gold( i_iTransform, UnityEngine.Random.Range( (int)i_dropInfo.QuantityMin, (int)i_dropInfo.QuantityMax )  );
      break;

    case Drop_Info.eType.honor:
      UI_HUD_Facade.Create_UI_HUD_Honor( i_iTransform, UnityEngine.Random.Range( (int)i_dropInfo.QuantityMin, (int)i_dropInfo.QuantityMax )  );
      break;

    case Drop_Info.eType.bead:
      // A bead drop always gives 10 mana and ignores the entry's quantities.
      DropBagFacade.Drop_MpSoul( 10, 0.0f, i_iTransform );
      break;

    default:
      Debug.LogWarning( "Invalid drop name : " + i_dropInfo.Name );
      break;
    }
  }

  public static void Drop_MpSoul( int i_iMp, float height, Transform i_iTransform )
  {
    if( null == AvatarManager.instance.avatarPlayer ) return;
    Vector3 v = i_iTransform.position;
    // Raises the spawn point by half of height; the bead drop passes 0.
    v.y += height * 0.5f;
    GameObject go = ResourceManager.instance.CreateObject<GameObject>( "Fx._Prefabs/Fx/Projectile/Mana_Trace01", null, v );
    go.GetComponent< MpSoul >().MoveTo( AvatarManager.instance.avatarPlayer, i_iMp );
  }

  public static void Preload_MpSoul()
  {
    // Created at y -1000 with no target and 0 mana, and removed shortly afterwards by the
    // DestroyTimer added below.
    GameObject go = ResourceManager.instance.CreateObject<GameObject>( "Fx._Prefabs/Fx/Projectile/Mana_Trace01", null, new Vector3(0,-1000,0) );
    go.GetComponent< MpSoul >().MoveTo( null, 0 );
    go.AddComponent<DestroyTimer>();
  }
}
