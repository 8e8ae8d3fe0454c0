/*
 * Holds the game's shared numeric codes, sizes, distances, name fragments and display symbols. It
 * also has a static constructor that fills two lookup tables mapping system and entity type codes
 * to the characters drawn for them. Const fields are compiled into every place that reads them, so
 * only the static readonly arrays and dictionaries are read at run time. The dictionaries are
 * filled before any static member of the class is first used.
 */
using System;
using System.Collections.Generic;

namespace Startron
{
    class Constant
    {
        /// <summary>
        /// Tile codes run from 1 to 22 and no tile is assigned 0. For the minerals that also appear
        /// among the RES_ codes, the tile code is two higher than the resource code: SILITZ is tile
        /// 5 and resource 3, and CALCYGEN is tile 18 and resource 16. The two code sets therefore
        /// cannot be swapped for each other.
        /// </summary>
        public const byte TIL_ROCK = 1;
        public const byte TIL_SOIL = 2;
        public const byte TIL_GRASS = 3;
        public const byte TIL_TREE = 4;
        public const byte TIL_SILITZ = 5;
        public const byte TIL_NITYGEN = 6;
        public const byte TIL_COBRON = 7;
        public const byte TIL_CHRONC = 8;
        public const byte TIL_GOMIUM = 9;
        public const byte TIL_NIPPER = 10;
        public const byte TIL_SUBALT = 11;
        public const byte TIL_SUSNIC = 12;
        public const byte TIL_RANIUM = 13;
        public const byte TIL_IRD = 14;
        public const byte TIL_LETIN = 15;
        public const byte TIL_POTANIUM = 16;
        public const byte TIL_LITHROGEN = 17;
        public const byte TIL_CALCYGEN = 18;
        public const byte TIL_MINE = 19;
        public const byte TIL_EXTRACTOR = 20;
        public const byte TIL_DWELLING = 21;
        public const byte TIL_ROAD = 22;  

        public const short MODE_QUIT = 0;
        public const short MODE_MENU = 1;
        public const short MODE_GAMEPLAY = 2;

        public const short SCREEN_WIDTH = 120;
        public const short SCREEN_HEIGHT = 60;
        public const short BACK_OFFSET = 4;
        public const short HIGHLIGHT = 1;

        public const short VIEW_COSMOS = 0;
        public const short VIEW_SYSTEM = 1;
        public const short VIEW_BODY = 2;
        public const short MENU_STAR_SPEED = 30;

        /// <summary>
        /// NOTHING and GEN_NORTH share the value 0, so a direction of 0 cannot be told apart from
        /// no value by number alone. The four directions run clockwise from north at 0 to west at
        /// 3.
        /// </summary>
        public const short NOTHING = 0;
        public const short GEN_NORTH = 0;
        public const short GEN_EAST = 1;
        public const short GEN_SOUTH = 2;
        public const short GEN_WEST = 3;

        public const short RED_SUN_RADIUS = 10;
        public const short YELLOW_SUN_RADIUS = 5;
        public const short BLUE_SUN_RADIUS = 9;
        public const short WHITE_SUN_RADIUS = 5;
        public const short BROWN_SUN_RADIUS = 3;
        public const short BINARY_SUN_RADIUS = 5;
        public const short NEUTRON_STAR_RADIUS = 3;
        public const short NEBULA_RADIUS = 100;
        public const short BLACK_HOLE_RADIUS = 10;
        public const short WORM_HOLE_RADIUS = 10;
        public const short MOON_RADIUS = 3;
        public const short PLANET_RADIUS = 4;
        public const short GAS_GIANT_RADIUS = 5;

        public const short IN_RANGE_DISTANCE = 5;
        public const short SYSTEM_COUNT = 64;
        public const short SYSTEM_DISTANCE_SPREAD = 5; 
        public const short SYSTEM_VARIABILITY_SPREAD = 1;
        public const short SYSTEM_SPREAD_GENERATIONS = 3;
        /// <summary>
        /// In each MIN_/MAX_ distance pair the minimum is no greater than the maximum. The station
        /// range of 80 to 110 overlaps the top of the planet range of 40 to 90.
        /// </summary>
        public const short MAX_ENTITIES = 12;
        public const short MIN_ENTITY_DISTANCE = 40;
        public const short MAX_ENTITY_DISTANCE = 100;
        public const short MIN_ROCKS_DISTANCE = 40;
        public const short MAX_ROCKS_DISTANCE = 60;
        public const short MIN_MOON_DISTANCE = 30;
        public const short MAX_MOON_DISTANCE = 80;
        public const short MIN_PLANET_DISTANCE = 40;
        public const short MAX_PLANET_DISTANCE = 90;
        public const short MIN_STATION_DISTANCE = 80;
        public const short MAX_STATION_DISTANCE = 110;

        public const short MAP_ROCKS_WIDTH = 64;
        public const short MAP_ROCKS_HEIGHT = 32;
        public const short MAP_MOON_WIDTH = 128;
        public const short MAP_MOON_HEIGHT = 32;
        public const short MAP_PLANET_WIDTH = 256;
        public const short MAP_PLANET_HEIGHT = 64;
        public const short MAP_STATION_WIDTH = 32;
        public const short MAP_STATION_HEIGHT = 16;

        /// <summary>
        /// Each HALF_ value is written as a literal equal to half of its MAP_ counterpart, for
        /// example 256 / 2 = 128 for the planet width. Changing a map size therefore means changing
        /// its half value too.
        /// </summary>
        public const short HALF_MAP_ROCKS_WIDTH = 32;
        public const short HALF_MAP_ROCKS_HEIGHT = 16;
        public const short HALF_MAP_MOON_WIDTH = 64;
        public const short HALF_MAP_MOON_HEIGHT = 16;
        public const short HALF_MAP_PLANET_WIDTH = 128;
        public const short HALF_MAP_PLANET_HEIGHT = 32;
        public const short HALF_MAP_STATION_WIDTH = 16;
        public const short HALF_MAP_STATION_HEIGHT = 8;

        /// <summary>
        /// PREFIXES and SUFFIXES each hold 14 fragments, so pairing one of each gives 14 × 14 = 196
        /// combinations.
        /// </summary>
        public static readonly string[] PREFIXES = { "Era", "Tre", "Ga", "Poli", "Una", "Weava", "Bajo", "Ya", "Iko", "Lau", "Ne", "Fu", "Ca", "To" };
        public static readonly string[] SUFFIXES = { "ton", "ta", "hox", "det", "hu", "ler", "brep", "ya", "wen", "qui", "ga", "hat", "mu", "sche" };
        /// <summary>
        /// Eight titles end in a space and the last four end in a hyphen, so each title carries its
        /// own separator. With 8 vessel prefixes and 8 suffixes there are 12 × 8 × 8 = 768
        /// combinations.
        /// </summary>
        public static readonly string[] VESSEL_TITLES = { "U.S.S. ", "S.S. ", "Flying ", "Transport ", "Warbird ", "Warship ", "Rocket ", "Starship ", "X-", "Z-", "V-", "Y-" };
        public static readonly string[] VESSEL_PREFIXES = { "Tang", "Kra", "Nim", "Bul", "Tec", "Awe", "Cru", "Pli" };
        public static readonly string[] VESSEL_SUFFIXES = { "ra", "mon", "tron", "star", "gazer", "mil", "gur", "yat" };

        /// <summary>
        /// Star system kinds run from 1 to 10 and are the keys of SYSTEM_CHARACTERS. They are a
        /// separate code set from the SYSTEM_TYPE_ values, which start at 0.
        /// </summary>
        public const short SYS_RED_SUN = 1;
        public const short SYS_YELLOW_SUN = 2;
        public const short SYS_BLUE_SUN = 3;
        public const short SYS_WHITE_SUN = 4;
        public const short SYS_BROWN_SUN = 5;
        public const short SYS_BINARY = 6;
        public const short SYS_NEUTRON = 7;
        public const short SYS_NEBULA = 8;
        public const short SYS_BLACK_HOLE = 9;
        public const short SYS_WORM_HOLE = 10;

        /// <summary>
        /// This table is filled only by the static constructor; readonly fixes the reference, not
        /// the contents. Every SYS_ code has an entry, and all five sun codes map to the same '☼'.
        /// </summary>
        public static readonly Dictionary<short, char> SYSTEM_CHARACTERS = 
            new Dictionary<short, char>(); 
        /// <summary>
        /// Only entity types 1 to 7 get an entry here; the ring codes 8 to 10 have none. For a
        /// ring, an indexer lookup throws KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public static readonly Dictionary<short, char> ENTITY_CHARACTERS = 
            new Dictionary<short, char>();

        public const short ENTITY_TYPE_ROCK = 1;
        public const short ENTITY_TYPE_MOON = 2;
        public const short ENTITY_TYPE_PLANET = 3;
        public const short ENTITY_TYPE_GAS_GIANT = 4;
        public const short ENTITY_TYPE_MATERIAL = 5;
        public const short ENTITY_TYPE_VESSEL = 6;
        public const short ENTITY_TYPE_STATION = 7;
        public const short ENTITY_DUST_RING = 8;
        public const short ENTITY_DEBRIS_RING = 9;
        public const short ENTITY_GLOBULAR_RING = 10;

        /// <summary>
        /// Resource codes run from 1 to 18. ORGANICS, OXORINE, SILIRD and CALRON have no matching
        /// TIL_ tile.
        /// </summary>
        public const short RES_ORGANICS = 1;
        public const short RES_OXORINE = 2;
        public const short RES_SILITZ = 3;
        public const short RES_NITYGEN = 4;
        public const short RES_COBRON = 5;
        public const short RES_CHRONC = 6;
        public const short RES_GOMIUM = 7;
        public const short RES_NIPPER = 8;
        public const short RES_SUBALT = 9;
        public const short RES_SUSNIC = 10;
        public const short RES_RANIUM = 11;
        public const short RES_IRD = 12;
        public const short RES_LETIN = 13;
        public const short RES_POTANIUM = 14;
        public const short RES_LITHROGEN = 15;
        public const short RES_CALCYGEN = 16;
        public const short RES_SILIRD = 17;
        public const short RES_CALRON = 18;

        public const int SCREEN_X = 400;
        public const int SCREEN_Y = 40;

        /// <summary>
        /// Multiply degrees by this to get radians, for example 90 × π/180 ≈ 1.5708.
        /// </summary>
        public const double DEG_TO_RAD = Math.PI / 180;
        public const double ASPECT_RATIO = 0.5;

        public const char STAR_CHAR = '.';
        public const char PLAYER_CHAR = '▲';
        public const char PATH_CHAR = '·';
        public const byte DRAW_TILE_VISIBLE = 1;

        /// <summary>
        /// System type codes run from 0 to 10, each paired with a SYMBOL_SYSTEM_ character below.
        /// Type 0 is empty and draws as a space.
        /// </summary>
        public const short SYSTEM_TYPE_EMPTY = 0;
        public const short SYSTEM_TYPE_COLLAPSED_PSI = 1;
        public const short SYSTEM_TYPE_FIRE = 2;
        public const short SYSTEM_TYPE_HOSTILE = 3;
        public const short SYSTEM_TYPE_MACHINE = 4;
        public const short SYSTEM_TYPE_MARSHLAND = 5;
        public const short SYSTEM_TYPE_MISC = 6;
        public const short SYSTEM_TYPE_OCEAN = 7;
        public const short SYSTEM_TYPE_OUTPOST = 8;
        public const short SYSTEM_TYPE_PSI = 9;
        public const short SYSTEM_TYPE_STAR = 10;

        public const char SYMBOL_SYSTEM_EMPTY = ' ';
        /// <summary>
        /// The collapsed and plain psi types share 'Ψ', and the fire and star types share '☼', so a
        /// drawn symbol does not identify a single system type.
        /// </summary>
        public const char SYMBOL_SYSTEM_COLLAPSED_PSI = 'Ψ';
        public const char SYMBOL_SYSTEM_FIRE = '☼';
        public const char SYMBOL_SYSTEM_HOSTILE = '×';
        public const char SYMBOL_SYSTEM_MACHINE = '╬';
        public const char SYMBOL_SYSTEM_MARSHLAND = '§';
        public const char SYMBOL_SYSTEM_MISC = '○';
        public const char SYMBOL_SYSTEM_OCEAN = '≈';
        public const char SYMBOL_SYSTEM_OUTPOST = '±';
        public const char SYMBOL_SYSTEM_PSI = 'Ψ';
        public const char SYMBOL_SYSTEM_STAR = '☼';

        /// <summary>
        /// These match the characters put into ENTITY_CHARACTERS, but the constructor writes them
        /// as literals rather than using these constants. A change to one must be repeated in the
        /// other.
        /// </summary>
        public const char SYMBOL_ENTITY_ROCK = ';';
        public const char SYMBOL_ENTITY_MOON = '•';
        public const char SYMBOL_ENTITY_PLANET = '○';
        public const char SYMBOL_ENTITY_GAS_GIANT = 'Φ';
        public const char SYMBOL_ENTITY_MATERIAL = '■';
        public const char SYMBOL_ENTITY_VESSEL = '±';
        public const char SYMBOL_ENTITY_STATION = '╬';

        /// <summary>
        /// Each code is added once. Dictionary.Add throws ArgumentException on a duplicate key,
        /// which here would surface as a TypeInitializationException on first use of the class.
        /// </summary>
        static Constant()
        {
            SYSTEM_CHARACTERS.Add(SYS_RED_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_YELLOW_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_BLUE_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_WHITE_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_BROWN_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_BINARY, '∞');
            SYSTEM_CHARACTERS.Add(SYS_NEUTRON, 'Φ');
            SYSTEM_CHARACTERS.Add(SYS_NEBULA, '§');
            SYSTEM_CHARACTERS.Add(SYS_BLACK_HOLE, '•');
            SYSTEM_CHARACTERS.Add(SYS_WORM_HOLE, 'Θ');

            ENTITY_CHARACTERS.Add(ENTITY_TYPE_ROCK, ';');
            ENTITY_CHARACTERS.Add(ENTITY_TYPE_MOON, '•');
            ENTITY_CHARACTERS.Add(ENTITY_TYPE_PLANET, '○');
            ENTITY_CHARACTERS.Add(ENTITY_TYPE_GAS_GIANT, 'Φ');
            ENTITY_CHARACTERS.Add(ENTITY_TYPE_MATERIAL, '■');
            ENTITY_CHARACTERS.Add(ENTITY_TYPE_VESSEL, '±');
            ENTITY_CHARACTERS.Add(ENTITY_TYPE_STATION, '╬');
        }
    }
}
