using UnityEngine;


// 스와이프 입력을 감지해 지정한 함수로 메시지를 보낸다
class UISwipeMessage : MonoBehaviour {


	//
	//------------------------ Swipe 기능 만들기
	//
	public enum Trigger
	{
		SwipeLeft,	// 왼쪽으로 미는 것 
		SwipeRight,	// 오른쪽으로 미는 것 
		SwipeUp,	// 위로 미는 것 
		SwipeDown,	// 아래로 미는 것 
	}


	[ System.Serializable ]
	public struct UIEvent
	{
		public Trigger				trigger;
		public string				functionName;
	}


	
	//
	//------------------------ 사용 함수 여기에 정의 


	[ SerializeField ] GameObject		target;		// 이벤트를 받을 객체
	[ SerializeField ] UIEvent[]		events;		// 어떤 상황에서 받을 것인가...

	// 기본 설정
	// 최소 얼마나 움직이면 Swipe로 먹힐 것인가...
	[ SerializeField ] float			swipeMinDistance	= 15.0f;


	// 움직인 것을 계산하기 위한 기본 값
	Vector2		beginPosition = new Vector2();


	

	//
	//------------------------ Update
	//



	void Awake()
	{

	}

	void Start()
	{
		
	}

	void Update()
	{
		
	}




	//
	//------------------------ 사용자 정의 함수 
	//
	
	void OnPress(bool isPressed)
	{
		if( isPressed ) beginPress();
		else endPress();
	}

	void beginPress()
	{
		if( UICamera.currentTouch == null )
			return ;
		
		// Holds the press-start position; a swipe is measured from here to the release point.
		beginPosition = UICamera.currentTouch.pos;
	}


	void endPress()
	{
		if( UICamera.currentTouch == null )
			return ;
		Vector2 endPosition = UICamera.currentTouch.pos;

		Vector2 delatPosition = endPosition - beginPosition;
		
		// 움직인 거리가 기준보다 작으면 아무것도 안한다 
		if( delatPosition.magnitude < swipeMinDistance )
			return ;
		
		float absX = Mathf.Abs (delatPosition.x);
		float absY = Mathf.Abs (delatPosition.y);
		// The larger axis decides the direction; an exact diagonal counts as vertical.
		if( absX > absY )
		{
			if( delatPosition.x < 0.0f )
				triggerEvent(Trigger.SwipeLeft);
			else
				triggerEvent(Trigger.SwipeRight);
		}
		else
		{
			if( delatPosition.y < 0.0f )
				triggerEvent(Trigger.SwipeDown);
			else
				triggerEvent(Trigger.SwipeUp);
		}
	}

	void triggerEvent(Trigger tigger)
	{
		Debug.Log("--------------- swipe "+ tigger);
		// With a target set, only the first matching entry is sent before returning; with no
		// target, every matching entry goes to this object.
		foreach( UIEvent uiEvent in events )
		{
			if( uiEvent.trigger != tigger ) // 받을 conditional이 아니다, 넘긴다 
				continue;

			if( string.IsNullOrEmpty(uiEvent.functionName) )
				continue;

			if( target != null )
			{
				// target객체 에 메시지를 보낸다 
				target.SendMessage( uiEvent.functionName , gameObject , SendMessageOptions.DontRequireReceiver );
				return ;
			}
			else
			{
				// 이 객체에 메시지를 보낸다 
				gameObject.SendMessage( uiEvent.functionName , gameObject , SendMessageOptions.DontRequireReceiver );
			}
		}
	}
}
