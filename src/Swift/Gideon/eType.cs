namespace Swift.Gideon
{
    /// <summary>Command ids of the battle stream read by Avatar_NetUnit; the same numbers as Avatar_NetPlayer.NetCommand_Type, which writes it.</summary>
    public enum eType : byte
    {
        sync,
        move_to_position,
        combo_attack_start,
        combo_attack_end,
        use_skill,
        done_skill,
        stun,
        knockback,
        tag,
        player_formula_effect,
        player_formula_event,
        unit_formula_effect,
        unit_formula_event,
        net_spawn_marionette,
        net_spawn_marionette_by_remote_spawn,
        marionette_sync,
        marionette_move_to_position,
        marionette_combo_attack_start,
        marionette_use_skill,
        marionette_done_skill,
        marionette_knockback,
        marionette_formula_effect,
        marionette_formula_event,
        raid_mode,
    }
}
