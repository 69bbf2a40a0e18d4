/*
 * App initializer that creates the EventManager and stores it in GameKernel.Document for later
 * GetClass lookups.
 */
using UnityEngine;

[AppInitializer( -64000 )]
class HeroEventInitializer : RootScript.IAppInitializer {
	public void InitializeApplication() {
		var eventManager = new EventManager();
		
		GameKernel.Document.SetClass<EventManager>( eventManager );
	}
}
