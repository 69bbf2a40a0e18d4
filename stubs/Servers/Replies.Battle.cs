// Stand-in for the game server's single-player modes beyond a normal stage: the infinite wave (the user's level on
// start, honor and the wave rank point on end, the rank record), the HP potion for gems, the battle tutorial's round
// logs. Each round's end (cleared, auto battle and auto skill counts) and the history's event keys are logged as the
// server records them. The rounds' common parts (game number, money, exp, reward) are Replies.cs's.
using System;

static partial class Replies
{
    partial class Account
    {
        public int wave_rank_point, wave_best_stage;
    }

    const uint PotionGems = 5;

    static partial void Battle(string method, object output, object input, Account account, ref bool done)
    {
        if (account == null) return;
        if (method.Contains("ROUND_END") && !method.EndsWith("_U") && !method.EndsWith("_LOG"))
            Console.WriteLine("[Battle] " + method + ": game " + Number(input, "i_game_no") + ", cleared " + (Number(input, "i_cleared_stage") + Number(input, "i_stage_clear"))
                + ", auto battle " + Number(input, "i_auto_battle_cnt") + ", auto skill " + Number(input, "i_auto_skill_cnt")
                + ", hp potions " + Number(input, "i_hp_potion_cnt"));
        switch (method)
        {
            case "P_GAME_RECORD_HISTORYFLAGS_U":
                // The events the user has been through (the tutorials' keys), as the history's bits name them.
                byte[] flags = Convert.FromBase64String(Get(input, "i_history_flags") as string ?? string.Empty);
                var keys = new System.Collections.Generic.List<string>();
                for (int bit = 0; bit < flags.Length * 8; bit++)
                    if ((flags[bit / 8] & (1 << (bit % 8))) != 0 && eventKeys.ContainsKey(bit)) keys.Add(eventKeys[bit]);
                Console.WriteLine("[Battle] history of " + account.nick_name + ": " + string.Join(", ", keys));
                break;
            case "P_GAME_WAVE_ROUND_START":
                Set(output, "o_user_level", account.user_level);
                break;
            case "P_GAME_WAVE_ROUND_END_v20":
                // The run's honor is added; the rank point is the best run's (a new best asks for the rank record).
                account.honor_point += (int)Number(input, "i_add_honor_point");
                int now = (int)Number(input, "i_now_rank_point");
                bool best = now > account.wave_rank_point;
                if (best) account.wave_rank_point = now;
                Set(output, "o_honor_point", account.honor_point);
                Set(output, "o_wave_rank_point", account.wave_rank_point);
                Set(output, "o_need_rank_update", best ? 1 : 0);
                break;
            case "P_GET_AND_UPDATE_WAVE_RANK":
                account.wave_best_stage = Math.Max(account.wave_best_stage, (int)Number(input, "i_cleared_stage"));
                Console.WriteLine("[Battle] wave rank of " + account.nick_name + ": best stage " + account.wave_best_stage + ", rank point " + account.wave_rank_point);
                done = true;
                break;
            case "P_MEMBER_USE_GEMSTONE_FOR_POTION":
                // A full heal in battle for 5 gems (UIPanel_Level_HpPotion).
                if (account.gem_stone < PotionGems) { Set(output, "o_result", 1); done = true; break; }
                account.gem_stone -= PotionGems;
                Set(output, "o_remain_gemstone", account.gem_stone);
                Console.WriteLine("[Battle] hp potion: game " + Number(input, "i_game_no") + ", gems left " + account.gem_stone);
                done = true;
                break;
            case "P_TUTORIAL_ROUND_START_LOG":
                account.last_game_no = System.Threading.Interlocked.Increment(ref lastGameNo);
                Set(output, "o_game_no", account.last_game_no);
                done = true;
                break;
            case "P_TUTORIAL_ROUND_END_LOG":
                Console.WriteLine("[Battle] tutorial round end: game " + Number(input, "i_game_no") + ", end type " + Get(input, "i_end_type"));
                done = true;
                break;
        }
    }
}
