using System;
using UnityEngine;

/// <summary>
/// One play-ticket counter. It is synced from the server and then estimated locally between syncs
/// from the time that has passed.
/// </summary>
public class PlayCoin
{
    // 기존 미션회수,유적회수,전장회수,무한 등반 회수
    public enum PlayCoinType
    {
        Mission,
        Arena,
        Wave,
        Tower,
        Pig,
		GuildDungeon,
		Monster,
		GuildGiantBoss,
		Pvp,
        PvpLeague,
    }

    public PlayCoinType CoinType { get; private set; }

    // 충전 방식 (시간 / 자정)
    public string ChargeType { get; private set; }

    // 최대 보유치
    public int Max { get; private set; }

    // 충전 속도
    public int ChargeCycle { get; private set; }

    // 현재 보유치
    public int Current { get; private set; }

    // 완료 시까지 남은 충전 시간 (초 단위)
    public int SecondsToCharge { get; private set; }

    // 마지막 충전으로 부터 지난 시간 (초 단위)
    public long PassedSeconds { get; private set; }

    // 예측 갱신 시간
    public DateTime UpdatedTime { get; private set; }



    public bool isFull
    {
        get { return Current >= Max; }
    }

    public bool isEmpty
    {
        get { return Current <= 0; }
    }

    public string SecondsToChargeText
    {
        get
        {
            if( isFull == true )
            {
                return "MAX";
            }

            int l_min = SecondsToCharge / 60;
            int l_sec = SecondsToCharge % 60;

            return string.Format("{0}:{1:00}", l_min, l_sec);
        }
    }

    public PlayCoin( PlayCoinType coinType, string chargeType, int maxCount, int rechargeCycle )
    {
        this.CoinType   = coinType;
        this.ChargeType = chargeType;
        this.Max        = maxCount;
        this.ChargeCycle = rechargeCycle;
    }

    // 서버와 동기화 (마지막 update 이후 성공/ 실패 관계 없이 항상 호출되는 것을 가정)
    public void SetServerSyncInfo( int count, long passedSec )
    {
        UpdatedTime = DateTime.Now;

        switch (CoinType)
        {
            // 무제한 충전
	        case PlayCoinType.Pig:
		    case PlayCoinType.GuildDungeon:
		    case PlayCoinType.GuildGiantBoss:
                // These types refill fully whenever the elapsed time from the server is zero or
                // less. Otherwise the server count is taken as is, with no local recharge math.
                if(passedSec <= 0)
                {
                    PassedSeconds = 0;
                    Current = Max;
                }
                else
                {
                    PassedSeconds = passedSec;
                    Current = count;
                }
                break;

			case PlayCoinType.Monster:
            default:
            {
                // 충전할 필요 없는 경우에는 즉시 리턴
                if( count >= Max || passedSec == 0 )
                {
                    Current = count;
                    return;
                }

                // 충전된 갯수
                var charge = Mathf.Min(new int[] {
                    (int)( passedSec / ChargeCycle ), Max - count, Int16.MaxValue
                });

                Current = count + charge;

                // 충전이 완료되지 않은 경우
                if( Current < Max )
                {
                    PassedSeconds = (int)( passedSec % ChargeCycle );
                    SecondsToCharge = ChargeCycle - (int)PassedSeconds;
                }

                // 충전이 완료된 경우
                else
                {
                    PassedSeconds = 0;
                    SecondsToCharge = 0;
                }
            }
            break;
        }
    }

    public void UpdateEstimate( DateTime now, bool resetMax )
    {
        if( isFull == true )
        {
            return;
        }
        // If the clock moved backwards, the update is ignored instead of subtracting time.
        if( now < UpdatedTime )
        {
            return;
        }

        // Partial seconds are truncated. When that gives 0, UpdatedTime is not moved, so fractions
        // build up until a whole second has passed.
        int passedSec = (int)( now - UpdatedTime ).TotalSeconds;
        if( passedSec == 0 )
        {
            return;
        }

        UpdatedTime = now;
        PassedSeconds += passedSec;

        // 충전 완료 되지 못한 경우는 즉시 리턴
        if( PassedSeconds < ChargeCycle )
        {
            SecondsToCharge = ChargeCycle - (int)PassedSeconds;
            return;
        }

        // 충전된 갯수
        int charge = Mathf.Min(new int[] {
            (int)( PassedSeconds / ChargeCycle ), Max - Current, (int)Int16.MaxValue
        });
        if( charge <= 0 )
        {
            return;
        }

        // 최대치로 충전 하거나 해당하는 갯수만큼 충전
        if( resetMax == true )
        {
            Current = Max;
        }
        else
        {
            Current += charge;
        }

        // 충전 완료 되지 못한 경우
        if( Current < Max )
        {
            // Only the time spent on the tickets granted is removed. Example: 230s at cycle 100
            // gives 2 tickets, leaving 30s, so SecondsToCharge is 70.
            int l_UsedTime = ChargeCycle * charge;
            PassedSeconds -= l_UsedTime;
            if( PassedSeconds < 0 )
            {
                PassedSeconds = 0;
            }
            SecondsToCharge = ChargeCycle - (int)PassedSeconds;
        }
        // 충전 완료 된 경우
        else
        {
            PassedSeconds = 0;
            SecondsToCharge = 0;
        }
    }
}
