/*
 * Builds the whole map of star systems at random and stores it in GameState.systems and
 * GameState.systemCount. Generate places one root system. Then, for a set number of generations,
 * AddLinks gives every system with a free north, south, east or west link a new neighbour in that
 * direction and points the neighbour's opposite link back. AddSystem offsets each new system from
 * its parent by a distance that grows with the generation, and GenerateSystem gives it a name, a
 * star type and a list of orbiting entities, some of which get a tile map. systemIndex and gen are
 * static state shared by these calls during one Generate run.
 */
using System;

namespace Startron
{
    /// <summary>
    /// CosmosGenerator class.
    /// </summary>
    class CosmosGenerator
    {
        /// <summary>
        /// Next free slot in GameState.systems; after Generate it equals the number of systems
        /// made.
        /// </summary>
        private static int systemIndex;
        /// <summary>
        /// Current generation. AddSystem multiplies its offsets by it, so later rings of systems
        /// sit farther out.
        /// </summary>
        private static int gen;
        /// <summary>
        /// One shared generator seeded by the runtime, so each Generate run gives a different
        /// cosmos.
        /// </summary>
        private static readonly Random random;

        /// <summary>
        /// CosmosGenerator static constructor.
        /// </summary>
        static CosmosGenerator()
        {
            random = new Random();
        }

        /// <summary>
        /// Generates cosmos.
        /// </summary>
        public static void Generate()
        {
            // Replaces any previous cosmos. The array has a fixed size, so SYSTEM_COUNT must cover
            // every system the generations add, or AddSystem will index past its end.
            GameState.systems = new System[Constant.SYSTEM_COUNT];

            systemIndex = 0;

            // The root comes from AddSystem like any other system, with its offset scaled by the
            // current gen value.
            AddSystem(0, 0, Constant.GEN_NORTH);

            // Growth per generation: the root has four free links, so generation 1 adds 4 systems
            // (5 in all). Each of those has three free links, so generation 2 adds 12 (17 in all)
            // and generation 3 adds 36 (53 in all).
            for (gen = 1; gen <= Constant.SYSTEM_SPREAD_GENERATIONS; gen++)
            {
                AddLinks();
            }

            GameState.systemCount = systemIndex;
        }

        /// <summary>
        /// Add links.
        /// </summary>
        private static void AddLinks()
        {
            // i takes systemIndex once, so only systems that existed before this generation grow
            // neighbours; systems added inside the loop wait for the next generation.
            for (int i = systemIndex, j = 0; j < i; j++)
            {
                System system = GameState.systems[j];

                // A negative link means no neighbour yet; System's constructor starts all four
                // links at -1.
                if (system.n < 0)
                {
                    system.n = AddSystem(system.x, system.y, Constant.GEN_NORTH);
                    // The back link is set at once so the new system does not grow a neighbour
                    // back towards its parent in the next generation.
                    GameState.systems[system.n].s = j;
                }

                if (system.s < 0)
                {
                    system.s = AddSystem(system.x, system.y, Constant.GEN_SOUTH);
                    GameState.systems[system.s].n = j;
                }

                if (system.e < 0)
                {
                    system.e = AddSystem(system.x, system.y, Constant.GEN_EAST);
                    GameState.systems[system.e].w = j;
                }

                if (system.w < 0)
                {
                    system.w = AddSystem(system.x, system.y, Constant.GEN_WEST);
                    GameState.systems[system.w].e = j;
                }
            }
        }

        /// <summary>
        /// Add system.
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        /// <param name="dir">direction</param>
        /// </summary>
        private static int AddSystem(int x, int y, short dir)
        {
            int lateralOffset;
            int verticalOffset;

            // The direction picks which axis gets the main distance (SYSTEM_DISTANCE_SPREAD plus 0
            // to 5) and which gets a jitter from -SYSTEM_VARIABILITY_SPREAD to
            // +SYSTEM_VARIABILITY_SPREAD. East and south are positive, west and north negative.
            // Random.Next's upper bound is exclusive, hence the + 1.
            switch (dir)
            {
                case Constant.GEN_EAST:
                    {
                        lateralOffset = Constant.SYSTEM_DISTANCE_SPREAD + random.Next(6);
                        verticalOffset = random.Next(-Constant.SYSTEM_VARIABILITY_SPREAD, Constant.SYSTEM_VARIABILITY_SPREAD + 1);
                    }
                    break;
                case Constant.GEN_SOUTH:
                    {
                        lateralOffset = random.Next(-Constant.SYSTEM_VARIABILITY_SPREAD, Constant.SYSTEM_VARIABILITY_SPREAD + 1);
                        verticalOffset = Constant.SYSTEM_DISTANCE_SPREAD + random.Next(6);
                    }
                    break;
                case Constant.GEN_WEST:
                    {
                        lateralOffset = -Constant.SYSTEM_DISTANCE_SPREAD - random.Next(6);
                        verticalOffset = random.Next(-Constant.SYSTEM_VARIABILITY_SPREAD, Constant.SYSTEM_VARIABILITY_SPREAD + 1);
                    }
                    break;
                // Any other direction, GEN_NORTH included, goes towards negative y.
                default:
                    {
                        lateralOffset = random.Next(-Constant.SYSTEM_VARIABILITY_SPREAD, Constant.SYSTEM_VARIABILITY_SPREAD + 1);
                        verticalOffset = -Constant.SYSTEM_DISTANCE_SPREAD - random.Next(6);
                    }
                    break;
            }
            
            // Offsets are scaled by gen; e.g. an east step of 12 in generation 2 lands 24 units
            // east of the parent.
            GameState.systems[systemIndex] = GenerateSystem(x + lateralOffset * gen, y + verticalOffset * gen);

            systemIndex++;

            // Returns the slot just filled, which callers store as the parent's link.
            return systemIndex - 1;
        }

        /// <summary>
        /// Generates a system.
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        /// </summary>
        private static System GenerateSystem(int x, int y)
        {
            string name = GenerateSystemName();
            short type;

            // Half of all systems get one of five single-star types and the other half one of five
            // other kinds; Next(5) gives 0 to 4.
            if (random.Next(2) == 0)
            {
                switch (random.Next(5))
                {
                    case 0:
                        type = Constant.SYS_RED_SUN;
                        break;
                    case 1:
                        type = Constant.SYS_YELLOW_SUN;
                        break;
                    case 2:
                        type = Constant.SYS_BLUE_SUN;
                        break;
                    case 3:
                        type = Constant.SYS_WHITE_SUN;
                        break;
                    case 4:
                        type = Constant.SYS_BROWN_SUN;
                        break;
                    default:
                        type = Constant.NOTHING;
                        break;
                }
            }
            else
            {
                switch (random.Next(5))
                {
                    case 0:
                        type = Constant.SYS_BINARY;
                        break;
                    case 1:
                        type = Constant.SYS_NEUTRON;
                        break;
                    case 2:
                        type = Constant.SYS_NEBULA;
                        break;
                    case 3:
                        type = Constant.SYS_BLACK_HOLE;
                        break;
                    case 4:
                        type = Constant.SYS_WORM_HOLE;
                        break;
                    default:
                        type = Constant.NOTHING;
                        break;
                }
            }
            
            System system = new System(name, type, x, y);

            // Entities are made before the system is returned, so every stored system has a
            // non-null entities array.
            GenerateEntities(system);

            return system;
        }

        /// <summary>
        /// Generates system name.
        /// </summary>
        private static string GenerateSystemName()
        {
            // A name is one prefix followed by one to three suffixes, since Next(1, 3 + 1) returns
            // 1, 2 or 3.
            string name = Constant.PREFIXES[random.Next(Constant.PREFIXES.Length)];

            int length = random.Next(1, 3 + 1);

            for (int i = 0; i < length; i++)
            {
                name += Constant.SUFFIXES[random.Next(Constant.SUFFIXES.Length)];
            }

            return name;
        }

        /// <summary>
        /// Generates system entities.
        /// <param name="system">system to generate entities</param>
        /// </summary>
        private static void GenerateEntities(System system)
        {
            // lastMinor numbers moons, and lastMajor numbers planets and gas giants together in
            // one sequence; e.g. a planet, a gas giant and a planet come out as name 1, 2 and 3.
            int lastMinor = 0;
            int lastMajor = 0;
            int distance = 0;

            // Next(MAX_ENTITIES) gives 0 to MAX_ENTITIES - 1, so a system can have no entities at
            // all; other code checks entities.Length for that case.
            int num = random.Next(Constant.MAX_ENTITIES);
            system.entities = new Entity[num];

            for (int i = 0; i < num; i++)
            {
                string entityName = Text.GetText("invalid");
                short entityType = Constant.NOTHING;

                // Next(94) gives 0 to 93, and the branches below cover that whole range. Out of
                // 94, the weights are rocks 60, debris 10, moons 10, planets 5, gas giants 5,
                // vessels 2 and stations 2.
                int rand = random.Next(94);

                if (rand < 60)
                {
                    entityName = Text.GetText("rocks");
                    entityType = Constant.ENTITY_TYPE_ROCK;
                    distance = random.Next(Constant.MIN_ROCKS_DISTANCE, Constant.MAX_ROCKS_DISTANCE);
                }
                else if (rand < 70)
                {
                    entityName = Text.GetText("material");
                    entityType = Constant.ENTITY_TYPE_MATERIAL;
                    distance = random.Next(Constant.MIN_ENTITY_DISTANCE, Constant.MAX_ENTITY_DISTANCE);
                }
                else if (rand < 80)
                {
                    lastMinor++;
                    entityName = system.name + " " + Text.GetText("minor") + " " + lastMinor;
                    entityType = Constant.ENTITY_TYPE_MOON;
                    distance = random.Next(Constant.MIN_MOON_DISTANCE, Constant.MAX_MOON_DISTANCE);
                }
                else if (rand < 85)
                {
                    lastMajor++;
                    entityName = system.name + " " + lastMajor;
                    entityType = Constant.ENTITY_TYPE_PLANET;
                    distance = random.Next(Constant.MIN_PLANET_DISTANCE, Constant.MAX_PLANET_DISTANCE);
                }
                else if (rand < 90)
                {
                    lastMajor++;
                    entityName = system.name + " " + lastMajor;
                    entityType = Constant.ENTITY_TYPE_GAS_GIANT;
                    distance = random.Next(Constant.MIN_PLANET_DISTANCE, Constant.MAX_PLANET_DISTANCE);
                }
                else if (rand < 92)
                {
                    entityName = GenerateVesselName();
                    entityType = Constant.ENTITY_TYPE_VESSEL;
                    distance = random.Next(Constant.MIN_ENTITY_DISTANCE, Constant.MAX_ENTITY_DISTANCE);
                }
                else if (rand < 94)
                {
                    entityName = GenerateStationName(system);
                    entityType = Constant.ENTITY_TYPE_STATION;
                    distance = random.Next(Constant.MIN_STATION_DISTANCE, Constant.MAX_STATION_DISTANCE);
                }

                // The angle is 0 to 359 degrees; SystemProcessing turns distance and angle into x
                // and y.
                system.entities[i] = new Entity(entityName, entityType, distance, random.Next(360));

                // Only these four types get their map filled; the Entity constructor sized their
                // maps, and other types have no map.
                switch (system.entities[i].type)
                {
                    case Constant.ENTITY_TYPE_ROCK:
                        GenerateRocksMap(system.entities[i]);
                        break;
                    case Constant.ENTITY_TYPE_MOON:
                        GenerateMoonMap(system.entities[i]);
                        break;
                    case Constant.ENTITY_TYPE_PLANET:
                        GeneratePlanetMap(system.entities[i]);
                        break;
                    case Constant.ENTITY_TYPE_STATION:
                        GenerateStationMap(system.entities[i]);
                        break;
                }
            }
        }

        /// <summary>
        /// Generates rock map.
        /// <param name="entity">entity to generate map</param>
        /// </summary>
        private static void GenerateRocksMap(Entity entity)
        {
            for (int mapX = 0; mapX < Constant.MAP_ROCKS_WIDTH; mapX++)
            {
                for (int mapY = 0; mapY < Constant.MAP_ROCKS_HEIGHT; mapY++)
                {
                    // About one cell in 25 becomes rock; the rest keep the array's default of 0.
                    if (random.Next(25) == 0)
                    {
                        entity.map[mapX, mapY] = Constant.TIL_ROCK;
                    }
                }
            }
        }

        /// <summary>
        /// Generates moon map.
        /// <param name="entity">entity to generate map</param>
        /// </summary>
        private static void GenerateMoonMap(Entity entity)
        {
            // Fills two discs of rock side by side, radius up to 31. The first is centred at x 32
            // and the second half a map width further right. Each disc is traced by 360 rays with
            // points one cell apart.
            int moonX = 32;
            int moonY = Constant.HALF_MAP_MOON_HEIGHT;

            for (int i = 0; i < 360; i++)
            {
                for (int j = 1; j < 32; j++)
                {
                    // (int) truncates toward zero. y is scaled by ASPECT_RATIO so the disc keeps
                    // its shape on screen cells that are not square.
                    int x = (int)(Math.Sin(i * Constant.DEG_TO_RAD) * j);
                    int y = (int)(-Math.Cos(i * Constant.DEG_TO_RAD) * j * Constant.ASPECT_RATIO);

                    entity.map[moonX + x, moonY + y] = Constant.TIL_ROCK;
                }
            }

            moonX = Constant.HALF_MAP_MOON_WIDTH + moonX; // 96

            for (int i = 0; i < 360; i++)
            {
                for (int j = 1; j < 32; j++)
                {
                    int x = (int)(Math.Sin(i * Constant.DEG_TO_RAD) * j);
                    int y = (int)(-Math.Cos(i * Constant.DEG_TO_RAD) * j * Constant.ASPECT_RATIO);

                    entity.map[moonX + x, moonY + y] = Constant.TIL_ROCK;
                }
            }

            // The ray loops start at radius 1, so the centre cell of this disc is set here.
            entity.map[moonX, moonY] = Constant.TIL_ROCK;
        }

        /// <summary>
        /// Generates planet map.
        /// <param name="entity">entity to generate map</param>
        /// </summary>
        private static void GeneratePlanetMap(Entity entity)
        {
            // Same two-disc layout as the moon map at twice the size: radius up to 63, with
            // centres at x 64 and half a map width to the right.
            int planetX = 64;
            int planetY = Constant.HALF_MAP_PLANET_HEIGHT;

            for (int i = 0; i < 360; i++)
            {
                for (int j = 1; j < 64; j++)
                {
                    int x = (int)(Math.Sin(i * Constant.DEG_TO_RAD) * j);
                    int y = (int)(-Math.Cos(i * Constant.DEG_TO_RAD) * j * Constant.ASPECT_RATIO);

                    entity.map[planetX + x, planetY + y] = Constant.TIL_ROCK;
                }
            }

            planetX = Constant.HALF_MAP_PLANET_WIDTH + planetX; // 192

            for (int i = 0; i < 360; i++)
            {
                for (int j = 1; j < 64; j++)
                {
                    int x = (int)(Math.Sin(i * Constant.DEG_TO_RAD) * j);
                    int y = (int)(-Math.Cos(i * Constant.DEG_TO_RAD) * j * Constant.ASPECT_RATIO);

                    entity.map[planetX + x, planetY + y] = Constant.TIL_ROCK;
                }
            }

            entity.map[planetX, planetY] = Constant.TIL_ROCK;
        }

        /// <summary>
        /// Generates station map.
        /// <param name="entity">entity to generate map</param>
        /// </summary>
        private static void GenerateStationMap(Entity entity)
        {
            for (int mapX = 0; mapX < Constant.MAP_STATION_WIDTH; mapX++)
            {
                for (int mapY = 0; mapY < Constant.MAP_STATION_HEIGHT; mapY++)
                {
                    // About one cell in three becomes rock.
                    if (random.Next(3) == 0)
                    {
                        entity.map[mapX, mapY] = Constant.TIL_ROCK;
                    }
                }
            }
        }

        /// <summary>
        /// Generates vessel name.
        /// </summary>
        private static string GenerateVesselName()
        {
            // A vessel name is a title, then a prefix, then suffixes, each picked from the vessel
            // lists.
            string name = Constant.VESSEL_TITLES[random.Next(Constant.VESSEL_TITLES.Length)];

            name += Constant.VESSEL_PREFIXES[random.Next(Constant.VESSEL_PREFIXES.Length)];

            int length = random.Next(1, 2);

            for (int i = 0; i < length; i++)
            {
                name += Constant.VESSEL_SUFFIXES[random.Next(Constant.VESSEL_SUFFIXES.Length)];
            }

            return name;
        }

        /// <summary>
        /// Generates station name.
        /// </summary>
        private static string GenerateStationName(System system)
        {
            string name;

            // Next(6) gives 0 to 5, so each of the six station words has one chance in six; 5
            // lands in default.
            switch (random.Next(6))
            {
                case 0:
                    name = system.name + " " + Text.GetText("nameStation");
                    break;
                case 1:
                    name = system.name + " " + Text.GetText("namePlatform");
                    break;
                case 2:
                    name = system.name + " " + Text.GetText("nameOutpost");
                    break;
                case 3:
                    name = system.name + " " + Text.GetText("nameBase");
                    break;
                case 4:
                    name = system.name + " " + Text.GetText("nameArray");
                    break;
                default:
                    name = system.name + " " + Text.GetText("nameConstruct");
                    break;
            }

            return name;
        }
    }
}
