/*
 * Groups the game's enums for actors, game states, input, settings, player attributes, items and
 * upgrade models. The persistence classes turn member names of PLAYER_ATTRIBUTES, PLAYER_ITEMS and
 * UPGRADE_MODELS into storage keys with ToString. Renaming a member therefore orphans its saved
 * value, and adding one changes how many entries their loops produce. Where NONE is -1, the type's
 * default value is the first real member, not NONE.
 */
namespace Polandball.Code.Model.Taxonomy {
    public class GameTaxonomy {

        /// <summary>
        /// The country balls run from 0 to 27, so ACTOR_NPC_COUNT evaluates to 28, and the
        /// remaining actors start from BEER at 28. Inserting a member before USA_2 raises that
        /// count and shifts every later value.
        /// </summary>
        public enum ACTOR_TYPE
        {
            NONE = -1,
            BELGIUM,
            BRAZIL,
            CANADA,
            CANADA_2,
            CHINA,
            ESTONIA,
            FINLAND,
            FRANCE,
            GERMANY,
            GREAT_BRITAIN,
            GREECE,
            HOLLAND,
            ITALY,
            JAMAICA,
            JAPAN,
            LATVIA,
            MEXICO,
            NORTH_COREEA,
            ROMANIA,
            RUSSIA,
            RUSSIA_2,
            SERBIA,
            SPAIN,
            SOUTH_AFRICA,
            SWEDEN,
            SWITZERLAND,
            USA,
            USA_2,
            BEER,
            FUEL,
            MONEY,
            POTATO,
            CLOUD,
            PLAYER,
            BURGER,
            MOON,
            MAGNET,
            BIRD,
            PLANE_SMALL_FIGHTER_R,
            PLANE_LIGHT_FIGHTER,
            PLANE_DC_2,
            DRAGON,
            GUARDIAN_OF_HEAVEN,
            DERPY_HOOVES,

            /// <summary>
            /// This is a count sentinel, not an actor. It equals 44, the number of entries from
            /// BELGIUM to DERPY_HOOVES, so new actors must go above it.
            /// </summary>
            NUM_TOTAL_ACTORS,

            // the end of the country balls, BELGIUM to USA_2
            ACTOR_NPC_COUNT = USA_2 + 1
       };


        /// <summary>
        /// Starts at 0 with no NONE member, so a field left at its default reads COLLISION_TERRAIN.
        /// </summary>
        public enum BEFORE_END_TYPE {
            COLLISION_TERRAIN,
            NO_FUEL,
            NO_LIFE
        };

        public enum DEV_PANEL_MODIFIER
        {
            THRUST_ACCEL = 0
        };

        public enum ENDGAME
        {
            NONE = -1,
            BUTTON_BACK,
            DIE_NORMAL,
            COMPLETED
        };

        public enum INPUT_TYPE
        {
            NONE = -1,
            ARROWS_PHONE,
            TOUCHSCREEN,
            ACCELEROMETER,
            KEYBOARD,
            KEYBOARD_MOUSE
        };

        /// <summary>
        /// Here the none value is 0, so unlike the enums with NONE = -1, the default value is
        /// MENU_ACTION_NONE.
        /// </summary>
        public enum MENU_ACTION
        {
            MENU_ACTION_NONE = 0,
            MENU_ACTION_CONTINUE,
            MENU_ACTION_TUTORIAL_NO

        };

        /// <summary>
        /// MONEY_ATTRIBUTE takes 0, so each upgrade attribute sits one higher than its
        /// UPGRADES_PROPERTIES counterpart: THRUST_ATTRIBUTE is 1 while THRUST_UPGRADE_PROPERTY is
        /// 0. Matching the two must go by name or by this offset, not by a plain cast. Without NONE
        /// there are seven members, the number of attribute entries the persistence classes create.
        /// </summary>
        public enum PLAYER_ATTRIBUTES
        {
            NONE = -1,
            MONEY_ATTRIBUTE = 0,
            THRUST_ATTRIBUTE,
            ARMOR_ATTRIBUTE,
            WEIGHT_ATTRIBUTE,
            FUEL_ATTRIBUTE,
            DRAG_ATTRIBUTE,
            HANDLING_ATTRIBUTE,

        };

        public enum PLAYER_ITEMS
        {
            NONE = -1,
            FUSELAGE,
            ENGINE,
            BOOSTER,
            WINGS,
            HEAD,
            CONTAINER
        };
       

        /// <summary>
        /// Because NONE is -1, a PLAYER_MODE field left at its default holds PLAYING (0), not NONE.
        /// </summary>
        public enum PLAYER_MODE
        {
            NONE = -1,
            PLAYING,
            MENU,
            WAIT_BEFORE_PLAY,
            PAUSED,
            TUTORIAL_DESCRIPTION,
            FINISHED_GAME
        };

        public enum PLAYER_MONEY_EVENT
        {
            COLLISION,
            CHECKPOINT,
            ENDTURN,
            ADS
        }

        /// <summary>
        /// RATE is pinned to 4, so no member has the value 3; NEW_GAME, RADAR and INPUT follow as
        /// 5, 6 and 7.
        /// </summary>
        public enum PLAYER_SETTINGS {

            NONE = -1,
            SFX = 0,
            MUSIC,
            GRAPHICS_DETAILS,
            RATE = 4,
            NEW_GAME,
            RADAR,
            INPUT,
        };


        public enum PLAYER_STATUS
        {
            NONE = -1,
            MONEY = 0,
            TURN,
            BESTDISTANCE,
            KM,
            TURN_RATE
        }

        public enum TUTORIALS
        {
            NONE = -1,
            TUTORIAL_1 = 0,
            TUTORIAL_2,
            TUTORIAL_3,
            TUTORIAL_4,
            TUTORIAL_5,
            TUTORIAL_6,
            TUTORIAL_7,
            TUTORIAL_8,
            TUTORIAL_9,
            TUTORIAL_10,
        }

        public enum UPGRADES_PROPERTIES
        {
            NONE = -1,
            THRUST_UPGRADE_PROPERTY = 0,
            ARMOR_UPGRADE_PROPERTY,
            WEIGHT_UPGRADE_PROPERTY,
            FUEL_UPGRADE_PROPERTY,
            DRAG_UPGRADE_PROPERTY,
            HANDLING_UPGRADE_PROPERTY,
        }

        /// <summary>
        /// Nine members per part group, in the same order as PLAYER_ITEMS: FUSELAGE_NAKED is 0,
        /// ENGINE_DEFAULT 9, BOOSTER_B1 18, WING_W1 27, HEAD_H1 36 and CONTAINER_C1 45, ending at
        /// 53. Enum.GetValues yields NONE first, then these in value order.
        /// </summary>
        public enum UPGRADE_MODELS
        {
            NONE = -1,

            FUSELAGE_NAKED,
            FUSELAGE_COSMONAUT,

            FUSELAGE_FUSELAGE1,
            FUSELAGE_FUSELAGE2,
            FUSELAGE_FUSELAGE3,
            FUSELAGE_FUSELAGE4,
            FUSELAGE_FUSELAGE5,
            FUSELAGE_FUSELAGE6,
            FUSELAGE_FUSELAGE9,

            ENGINE_DEFAULT,
            ENGINE_TRABANT,
            ENGINE_V8,
            ENGINE_FIREENGINE,
            ENGINE_DRAGONENGINE,
            ENGINE_BMW,
            ENGINE_ROCKETENGINE,
            ENGINE_HUBBLETELESCOPE,
            ENGINE_UFO9,


            BOOSTER_B1,
            BOOSTER_B2,
            BOOSTER_B3,
            BOOSTER_B4,
            BOOSTER_B5,
            BOOSTER_B6,
            BOOSTER_B7,
            BOOSTER_B8,
            BOOSTER_B9,

            WING_W1,
            WING_W2,
            WING_W3,
            WING_W4,
            WING_W5,
            WING_W6,
            WING_W7,
            WING_W8,
            WING_W9,

            HEAD_H1,
            HEAD_H2,
            HEAD_H3,
            HEAD_H4,
            HEAD_H5,
            HEAD_H6,
            HEAD_H7,
            HEAD_H8,
            HEAD_H9,

            CONTAINER_C1,
            CONTAINER_C2,
            CONTAINER_C3,
            CONTAINER_C4,
            CONTAINER_C5,
            CONTAINER_C6,
            CONTAINER_C7,
            CONTAINER_C8,
            CONTAINER_C9
        }

        public enum UP_TYPE {
            PLAYER_UP,
            AXIS_UP
        }

    }
}
