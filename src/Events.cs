/// <summary>
/// Holds the string identifiers of tutorial and story events as static fields, so code can name an
/// event without repeating its literal. HintSystem passes several of them to
/// Model.Instance.IsEventComplete when it builds its hints, and compares them with the entity of
/// EVENT_EVENT_COMPLETE game events. A match therefore depends only on the string value, not on the
/// field name. The values do not always follow the field names: EVENT_ID_C1A1_BELL_RUNG holds
/// "event_bell_rung", with no c1a1 part.
/// </summary>
public class Events {
    /// <summary>
    /// None of the tutorial identifiers is registered as a hint in HintSystem, so completing them
    /// leaves the hint buttons unchanged.
    /// </summary>
    public static string EVENT_ID_TUTORIAL_SCROLL = "event_tutorial_scroll";
    public static string EVENT_ID_TUTORIAL_ITEM_PICKUP = "event_tutorial_item_pickup";
    public static string EVENT_ID_TUTORIAL_ITEM_SELECT = "event_tutorial_item_select";
    public static string EVENT_ID_TUTORIAL_ITEM_PLACE = "event_tutorial_item_place";
    public static string EVENT_ID_TUTORIAL_ZOOM = "event_tutorial_zoom";
    public static string EVENT_ID_TUTORIAL_HINT = "event_tutorial_hint";
    /// <summary>
    /// Nine identifiers from here through EVENT_ID_C1A3_SHED_UNLOCKED get hint buttons in
    /// HintSystem.Awake. The order of those AddHint calls sets which hint unlocks next, not the
    /// order of the fields here. For example, SUITCASES is hint 0 and BELL_RUNG is hint 1.
    /// </summary>
    public static string EVENT_ID_C1A1_BELL_RUNG = "event_bell_rung";
    public static string EVENT_ID_C1A1_SUITCASES = "event_suitcases";
    /// <summary>
    /// There are two different basement identifiers. This one has a hint and
    /// EVENT_ID_C1A2_BASEMENT_UNLOCKED does not, so swapping their values changes which completion
    /// moves the hints forward.
    /// </summary>
    public static string EVENT_ID_C1A1_BASEMENT_UNLOCKED = "event_act1_basement_unlocked";
    public static string EVENT_ID_C1A1_MET_FRED = "event_c1a1_met_fred";
    public static string EVENT_ID_C1A2_VASE_FILLED = "event_act2_vase_filled";
    public static string EVENT_ID_C1A2_FIREPLACE = "event_c1a2_fireplace";
    public static string EVENT_ID_C1A2_STOVE = "event_c1a2_stove";
    public static string EVENT_ID_C1A2_FLOORBOARDS = "event_act2_floorboards_complete";
    public static string EVENT_ID_C1A2_BASEMENT_UNLOCKED = "event_puzzle_basementlock_act2_complete";
    /// <summary>
    /// Unlocking and opening the lockbox are separate events, and only the _OPEN value completes a
    /// hint.
    /// </summary>
    public static string EVENT_ID_C1A2_LOCKBOX_UNLOCKED = "event_basement_lockbox_unlocked";
    public static string EVENT_ID_C1A2_LOCKBOX_OPEN = "event_basement_lockbox_open";
    public static string EVENT_ID_C1A3_SHED_UNLOCKED = "event_puzzle_shedlock_act3_complete";
    public static string EVENT_ID_C1A3_PRACTICE_COMPLETE = "event_puzzle_shoot_practice";
    /// <summary>
    /// Numbered sets such as HOODED and FUSE_RECEIVED differ only in their trailing digit, which
    /// keeps each value distinct for string-equality checks.
    /// </summary>
    public static string EVENT_ID_C2A1_HOODED_0 = "event_puzzle_hooded0";
    public static string EVENT_ID_C2A1_HOODED_1 = "event_puzzle_hooded1";
    public static string EVENT_ID_C2A1_HOODED_2 = "event_puzzle_hooded2";
    public static string EVENT_ID_C2A1_SHOWER_UNBLOCKED = "event_puzzle_shower_unblocked";
    public static string EVENT_ID_C2A1_MUM_SHOWERING = "event_puzzle_mum_showering";
    public static string EVENT_ID_C2A1_CONNECT4 = "event_puzzle_connect4";
    public static string EVENT_ID_C2A1_SUGAR = "event_puzzle_cooking_sugar";
    public static string EVENT_ID_C2A1_FLOUR = "event_puzzle_cooking_flour";
    public static string EVENT_ID_C2A1_MIX_COOKED = "event_puzzle_c2a1_mixcooked";
    public static string EVENT_ID_C2A2_GRANDPA_KEY = "event_puzzle_grandpa_key";
    public static string EVENT_ID_C2A2_PEGBOARD = "event_puzzle_pegboard_complete";
    public static string EVENT_ID_C2A2_BOOKS_TOP = "event_puzzle_books_top";
    public static string EVENT_ID_C2A2_BOOKS_BOTTOM = "event_puzzle_books_bottom";
    public static string EVENT_ID_C2A2_BOOKCASE = "event_puzzle_c2a2_bookcase";
    /// <summary>
    /// The cupboard, safe and fusebox puzzles pair a completion identifier with a separate _OPEN
    /// one, so the solved state and the opened state are stored and tested apart.
    /// </summary>
    public static string EVENT_ID_C2A2_CUPBOARD = "event_puzzle_c2a2_cupboard_complete";
    public static string EVENT_ID_C2A2_CUPBOARD_OPEN = "event_puzzle_c2a2_cupboard_complete_open";
    public static string EVENT_ID_C2A2_SAFE = "event_puzzle_c2a2_safe";
    public static string EVENT_ID_C2A2_SAFE_OPEN = "event_puzzle_c2a2_safe_open";
    public static string EVENT_ID_C2A3_LOCK_OPEN = "event_puzzle_c2a3_lock_open";
    public static string EVENT_ID_C2A3_LOCK_WIRES_COMPLETE = "event_puzzle_c2a3_wires";
    public static string EVENT_ID_C2A3_SHED_LOCK_OPEN = "event_puzzle_c2a3_shed_lock_open";
    public static string EVENT_ID_C3A1_CHEST_OPEN = "event_puzzle_c3a1_chest_open";
    public static string EVENT_ID_C3A1_CLOTHES_PLACED = "event_puzzle_c3a1_clothes_placed";
    public static string EVENT_ID_C3A1_FRIDGE_DRAWER_UNLOCKED = "event_puzzle_c3a1_fridge_unlocked";
    public static string EVENT_ID_C3A1_FRIDGE_DRAWER_OPEN = "event_puzzle_c3a1_fridge_open";
    public static string EVENT_ID_C3A1_WINDOW_CLEAN = "event_puzzle_c3a1_window_clean";
    public static string EVENT_ID_C3A2_FUSE_RECEIVED_0 = "event_puzzle_c3a2_fuse_received_0";
    public static string EVENT_ID_C3A2_FUSE_RECEIVED_1 = "event_puzzle_c3a2_fuse_received_1";
    public static string EVENT_ID_C3A2_FUSE_RECEIVED_2 = "event_puzzle_c3a2_fuse_received_2";
    public static string EVENT_ID_C3A2_FUSE_RECEIVED_3 = "event_puzzle_c3a2_fuse_received_3";
    public static string EVENT_ID_C3A2_FUSEBOX_UNLOCKED = "event_puzzle_c3a2_fusebox_unlocked";
    public static string EVENT_ID_C3A2_FUSEBOX_OPEN = "event_puzzle_c3a2_fusebox_open";
    public static string EVENT_ID_C3A2_FUSEBOX_COMPLETE = "event_puzzle_c3a2_fusebox_complete";
    public static string EVENT_ID_C3A2_BALL_THROWN = "event_puzzle_c3a2_ball_thrown";
    public static string EVENT_ID_C3A2_FUSEBOX_CLUE = "event_puzzle_c3a2_fusebox_clue";
    public static string EVENT_ID_C3A2_DUNCAN_MOVED = "event_puzzle_c3a2_duncan_moved";
    public static string EVENT_ID_C3A2_SAFE = "event_puzzle_c3a2_safe";
    public static string EVENT_ID_C3A2_SAFE_OPEN = "event_puzzle_c3a2_safe_open";
    public static string EVENT_ID_C3A3_TWIGS_MADE = "event_puzzle_c3a3_twigs_made";
    public static string EVENT_ID_C3A3_TWIGS_USED = "event_puzzle_c3a3_twigs_used";
    public static string EVENT_ID_C3A3_LUKE_GAME_COMPLETE = "event_puzzle_c3a3_luke_game_complete";
}
