/*
 * Spawns effect objects by effect-info key. CreateFx maps the key through the FX info table to an
 * object name and asks ResourceManager to create it under a parent at a position. CreateFxChildren
 * first finds a named descendant and uses it as that parent. One shared instance is reached
 * through instance, and the static isCreateFx flag turns all spawning off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameKernel;

class FxManager
{
    static FxManager _instance = null;

    public FxManager()
    {
        // Every construction replaces the shared instance, so the object created by the lazy
        // getter becomes the one it returns.
        FxManager._instance = this;
    }
    
    public static bool isCreateFx = true;

    public static FxManager instance
    {
        get
        {
            if (_instance == null)
                new FxManager();
		
		    return _instance;
        }
    }

    public GameObject CreateFx(string i_stringFxInfoName, Transform i_transformParent, Vector3 i_vPosition)
	{
        if(isCreateFx == false)
            return null;
        
        if (String.IsNullOrEmpty(i_stringFxInfoName) == true)
            return null;
        
        Record_Fx_Info recordFxInfo = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Fx_Info, i_stringFxInfoName) as Record_Fx_Info;
			
        if( recordFxInfo == null )
        {
            Debug.LogWarning("Find failed!! Record_Fx_Info : " + i_stringFxInfoName);
            return null;
        }

        return ResourceManager.instance.CreateObject<GameObject>(recordFxInfo.FxName, i_transformParent, i_vPosition);
    }

    public GameObject CreateFxChildren(string i_stringFxInfoName, Transform i_transformParent, string i_stringChildrenName, Vector3 i_vPosition)
    {
        if (isCreateFx == false)
            return null;

        if(string.IsNullOrEmpty(i_stringChildrenName))
        {
            return null;
        }

        if(null == i_transformParent)
        {
            return null;
        }

        // GetComponentsInChildren includes the parent's own Transform and skips inactive objects,
        // and the first name match in the returned order wins.
        Transform[] transformChildren = i_transformParent.GetComponentsInChildren<Transform>();
        
        foreach(Transform transformChildrenObj in transformChildren)
        {
            if(i_stringChildrenName == transformChildrenObj.name)
            {
                return CreateFx(i_stringFxInfoName, transformChildrenObj, i_vPosition);
            }
        }

        Debug.LogWarning("Find failed children transform - " + i_stringChildrenName);

        return null;
    }
}
