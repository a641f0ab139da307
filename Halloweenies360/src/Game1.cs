#region Using Statements
//Libraries
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Halloweenies360Library;
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Collections.Generic;
using System.Diagnostics;
using EasyStorage;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Halloweenies360
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    /// 

    public class Game1 : Microsoft.Xna.Framework.Game
    {

        // GRAPHICS
        GraphicsDeviceManager graphics;
        /// <summary>
        /// Created in LoadContent once the graphics device exists, then handed to currentView.Draw
        /// every frame by Draw and used by drawLoadScreen.
        /// </summary>
        SpriteBatch spriteBatch;
        #region Variables
        /// <summary>
        /// A second ContentManager that shares Content's service provider but keeps its own cache.
        /// unloadContent can then drop every level and menu asset at once, while the textures,
        /// fonts and sounds loaded through Content stay alive.
        /// </summary>
        public ContentManager levelContent;
        /// <summary>
        /// Set to 1280 by 720 in the constructor. They size the back buffer, are passed to every
        /// view, and fix the player's start at the screen centre (640, 360).
        /// </summary>
        public int gameWidth, gameHeight;
        /// <summary>
        /// Player index handed to PlayerSaveDevice in PromptMe, so it must be assigned before
        /// PromptMe runs.
        /// </summary>
        public PlayerIndex p;
        /// <summary>
        /// The active screen. Update and Draw only forward to it, so assigning a new view here
        /// (StartView, MenuView, GameView) is how the game switches screens.
        /// </summary>
        public View currentView;
        public Texture2D startBackground;
        public Texture2D menuBackground;
        public Texture2D mmUnderline;
        public Texture2D loadingScreen;
        public Texture2D pauseScreen;
        public Texture2D pauseUnderline;
        public Texture2D winScreen;
        public Texture2D gameOverScreen;
        public Texture2D credits;
        public int pathfindingInt;
        public List<Point> enemyQueue = new List<Point>();
        /// <summary>
        /// Holds every live enemy. Both spawn methods append to it, and the list itself is created
        /// in LoadContent.
        /// </summary>
        public List<Enemy> enemyList;
        public List<Bullet> bulletList;
        public Player mercutio;
        /// <summary>
        /// One shared generator drives the spawn point choice, the enemy type, the candy texture
        /// and value, and the explosion directions.
        /// </summary>
        public Random gen = new Random();
        // BORDERS/PLAYER
        public Texture2D mWalk, head, cheerleader, clown, cowboy, ghost, mummy, ninja, pirate, princess, robot, nurse, vampire, witch, zombie;
        public Animation cheerleaderA, clownA, cowboyA, ghostA, mummyA, ninjaA, pirateA, princessA, robotA, nurseA, vampireA, witchA, zombieA;
        /// <summary>
        /// Seconds gathered by SpawnEnemiesWithTimer since the last wave. It goes back to 0 when it
        /// passes currentTimer.
        /// </summary>
        public double enemyTimer = 0;
        /// <summary>
        /// timer1 to timer4 are the wave intervals in seconds for map quads 1 to 4 (10, 8, 5 and 5,
        /// set in LoadContent). chooseSpawns copies the one for the current mapQuad into
        /// currentTimer.
        /// </summary>
        public double timer1, timer2, timer3, timer4, currentTimer;

        /// <summary>
        /// Created empty in LoadContent, alongside the enemy list.
        /// </summary>
        public List<Enemy> pathfindingQueue;
        public List<FloatingText> inflictedDamage;
        /// <summary>
        /// allSpawns is the candidate spawn table for the current quad, in map coordinates.
        /// closestSpawns receives the two points chosen from it. chooseSpawns clears and rebuilds
        /// both on every call.
        /// </summary>
        public List<Point> allSpawns, closestSpawns;

        /// <summary>
        /// Bullet and rock textures, loaded through Content so unloadContent does not dispose them.
        /// </summary>
        public Texture2D bullet, rock;
        //PAINT BALL TEXTURES
        public Texture2D paintball1, paintball2, paintball3;

        public Texture2D slingshot;
        public Texture2D rubberbandgun;
        public Texture2D boomstick;
        public Texture2D paintballgun;
        public Texture2D noodle;
        public Texture2D paddleball;


        public Animation rubberband;
        public Texture2D rubber;
        public Animation walking;
        public Animation body;

        public Texture2D xButton;

        //Particle Stuff
        public Texture2D partiTex;
        public Texture2D paintTex;
        /// <summary>
        /// Live particles. addBoom appends thirty Boom particles per explosion.
        /// </summary>
        public List<Particle> partiList;
        public SpriteFont debugText;
        public int x, y;
        public string tileText;

        // VENDOR
        public List<Background> hoodList;
        /// <summary>
        /// Walk-on tile textures in load order. The loaders index it from 0, so it has to be empty
        /// (see unloadContent) before a loader runs, or the old textures would be laid out again.
        /// </summary>
        public List<Texture2D> hoodPic;
        public List<Texture2D> housePic;
        /// <summary>
        /// Walk-under tile textures, loaded after the walk-on set and laid out over the same
        /// positions.
        /// </summary>
        public List<Texture2D> treeAndLightPic;
        /// <summary>
        /// Picks the spawn table and wave interval in chooseSpawns and gates the boss triggers.
        /// Quad 3 holds the first two bosses and quad 4 the final one. Values outside 1 to 4 leave
        /// closestSpawns empty.
        /// </summary>
        public int mapQuad = 1;
        /// <summary>
        /// Spawn code read by selectSpawn. It is compared for exact equality with literals such as
        /// 1.1 and 2.3, so it has to be assigned from those same literals to match.
        /// </summary>
        public double spawn;
        /// <summary>
        /// Top-left world position for the next tile to be placed. The layout loops move it right
        /// by 1600 per column and down by 1600 per row, so selectSpawn must reset it before each
        /// layout pass.
        /// </summary>
        public int startX;
        public int startY;
        /// <summary>
        /// Copy of the starting startX. The layout loops restore startX from it at the end of each
        /// row to return to the left column.
        /// </summary>
        public int revertX;
        public Texture2D porchLight;

        /// <summary>
        /// Vendor descriptions shown to the player. The embedded \n sequences break them into lines
        /// when drawn.
        /// </summary>
        public string purchaseSlingAmmo, purchaseRubberAmmo, purchaseBoomAmmo, purchasePaintAmmo, buyBoom, buyRubber, buyPaint, buyNoodle, buyPaddle;
        public Texture2D vendorAmmo, vendorWeapons;
        public bool talkingRuss, talkingBros;
        public float itemSelected;
        public SpriteFont vendorFont;

        // Candy Drops
        public List<Candy> candyList;
        /// <summary>
        /// The ten candy textures. addCandy picks one of them uniformly at random.
        /// </summary>
        public Texture2D candy1, candy2, candy3, candy4, candy5;
        public Texture2D candy6, candy7, candy8, candy9, candy10;
        /// <summary>
        /// Floating labels for candy, created empty in LoadContent.
        /// </summary>
        public List<FloatingText> candyText;

        //HUD Elements
        public SpriteFont dialogFont;
        public SpriteFont hudFont, ammoFont, healthText;
        /// <summary>
        /// hudText is built once in LoadContent from the player's candy inventory. ammo starts
        /// empty.
        /// </summary>
        public string hudText, ammo;
        /// <summary>
        /// currentHudWeapon starts as slinghud, matching the slingshot body texture the player is
        /// built with.
        /// </summary>
        public Texture2D textBox, hudCircle, bumpers, slinghud, rubberhud, paddlehud, noodlehud, painthud, boomhud, currentHudWeapon, heart, candyhud;
        public Rectangle stamina, staminaBorder, staminaBackground;
        /// <summary>
        /// Stamina bar width. The constructor sets it to the full 246 pixels.
        /// </summary>
        public float staminaWidth;
        //HealthBar
        public Texture2D healthbarTex, healthbarBorderTex, healthbarBackgroundTex;

        //Sounds
        public SoundEffectLibrary soundfx;

        //Boss Battle Stuff!
        public Texture2D boss1Tex, boss2Tex, bossFinalTex;
        /// <summary>
        /// Boss animations created in the constructor and filled in LoadContent before being handed
        /// to BossEvents.
        /// </summary>
        public Animation boss1, boss2, bossFinal;
        public BossEvents bossEvents;
        /// <summary>
        /// Boss completion flags. saveGame and loadGame persist them, and CheckForBossBattleStart
        /// only fires an event while its flag is false. The final boss also needs both of the
        /// others to be true.
        /// </summary>
        public bool boss1Complete, boss2Complete, bossFinalComplete;

        //Starting
        public bool isStarted = false;

        //General
        public bool isGameOver;

        //EasyStorage
        public IAsyncSaveDevice saveDevice;

        #endregion

        //Begin major methods eg. Constructors, Initialize, Load, Update, and Draw

        #region Constructors
        public Game1()
        {
            // The size is set before the GraphicsDeviceManager is configured, because the
            // preferred back buffer size below is read from these fields.
            gameHeight = 720;
            gameWidth = 1280;
            //Define graphics
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // Built from Content's service provider so it can find the graphics device. Its root
            // matches Content's, so asset names resolve the same way in both managers.
            levelContent = new ContentManager(Content.ServiceProvider);
            levelContent.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = gameWidth;
            graphics.PreferredBackBufferHeight = gameHeight;
            // These Animation objects are only constructed here. LoadContent fills them through
            // Initialize, and the Player and BossEvents receive them there, so they must exist
            // before LoadContent runs.
            walking = new Animation();
            body = new Animation();
            mapQuad = 1;
            //Bosses
            boss1 = new Animation();
            boss2 = new Animation();
            bossFinal = new Animation();

            //rectangle width max when initializing
            staminaWidth = 246;


            enemyTimer = 0;


            //cute people
            cheerleaderA = new Animation();
            clownA = new Animation();
            cowboyA = new Animation();
            ghostA = new Animation();
            mummyA = new Animation();
            ninjaA = new Animation();
            nurseA = new Animation();
            pirateA = new Animation();
            princessA = new Animation();
            robotA = new Animation();
            vampireA = new Animation();
            witchA = new Animation();
            rubberband = new Animation();

            // Shop text. The costs and amounts here are display strings only; nothing in this
            // class parses them.
            purchaseBoomAmmo = "10 candy for 5 sticks";
            purchasePaintAmmo = "10 candy for 50 paintballs";
            purchaseRubberAmmo = "10 candy for 50 rubberbands";
            purchaseSlingAmmo = "10 candy for 50 rocks";
            buyBoom = "Boom Stick \nCost 80 candy \n\nFast, Medium damage, clumsy \nOnce lit, can not be stopped";
            buyNoodle = "Pool Noodle \nCost 50 candy \n\nSlow, strong melee \nClose range";
            buyPaddle = "Paddle Ball \nCost 30 candy \n\nFast, weak melee \nClose range";
            buyPaint = "Paintball Gun \nCost 100 candy \n\nFully Automatic \nMedium Damage";
            buyRubber = "RubberBand Gun \nCost 60 candy \n\nHigh damage, accurate \nSlow Fire Rate";
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        /// 


        protected override void Initialize()
        {
            // Sets up the debug tools with the debugFont asset. This happens before
            // base.Initialize, which in XNA calls LoadContent, so the debug system exists before
            // any content loads.
            Halloweenies360.GameDebugTools.DebugSystem.Initialize(this, "debugFont");

            base.Initialize();
        }
        #endregion


        #region Content
        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Must run before the StartView is built below, because that view receives
            // startBackground. It also starts the menu song.
            LoadMenuAssets();

            winScreen = Content.Load<Texture2D>("winScreen");
            gameOverScreen = Content.Load<Texture2D>("gameOver");

            pauseScreen = Content.Load<Texture2D>("pauseMenu");
            pauseUnderline = Content.Load<Texture2D>("pauseunderline");

            loadingScreen = Content.Load<Texture2D>("loading2");



            // The press-start screen is the first view. Update and Draw only reach it after
            // LoadContent returns, so creating spriteBatch afterwards still comes in time.
            currentView = new StartView(startBackground, gameWidth, gameHeight, this);

            spriteBatch = new SpriteBatch(GraphicsDevice);


            // MEDIA
            //Load Media
            hoodPic = new List<Texture2D>();
            housePic = new List<Texture2D>();
            treeAndLightPic = new List<Texture2D>();
            hoodList = new List<Background>();

            //Load Media
            healthbarTex = Content.Load<Texture2D>("HealthBar/redBar");
            healthbarBorderTex = Content.Load<Texture2D>("HealthBar/blackBar");
            healthbarBackgroundTex = Content.Load<Texture2D>("HealthBar/whiteBar");

            //HUD Weapons
            slingshot = Content.Load<Texture2D>("bodyslingshot");
            rubberbandgun = Content.Load<Texture2D>("bodyrubber");
            boomstick = Content.Load<Texture2D>("boombody");
            paintballgun = Content.Load<Texture2D>("bodypaint");
            noodle = Content.Load<Texture2D>("bodynoodle");
            paddleball = Content.Load<Texture2D>("paddlebody");
            rubber = Content.Load<Texture2D>("RubberBand");


            // The rubber band animation is built from its own sheet loaded just above.
            rubberband.Initialize(rubber, Vector2.Zero, 20, 10, 2, 2, Color.White, 1f, true);

            //Changed for playing with next namespace animation

            head = Content.Load<Texture2D>("mercutio_head");
            mWalk = Content.Load<Texture2D>("feet");


            //Change named for some reason
            walking.Initialize(mWalk, Vector2.Zero, 38, 36, 6, 120, Color.White, 1f, true);
            // The body sheet starts as the slingshot texture. The HUD icon chosen later (slinghud)
            // matches it.
            body.Initialize(slingshot, Vector2.Zero, 50, 50, 5, 1, Color.White, 1f, false);

            body.currentFrame = 5; //Cycles the other direction for some reason. Don't know why, but this fixes it

            // The player starts at the screen centre, (640, 360) for the 1280 by 720 size, and
            // keeps the walking, body and head parts it is given.
            mercutio = new Player(walking, body, head, new Vector2(gameWidth / 2, gameHeight / 2), this);
            // Initialize is called again with the same arguments as the first call, this time
            // after the Player has been built with body.
            body.Initialize(slingshot, Vector2.Zero, 50, 50, 5, 1, Color.White, 1f, false);

            // ENEMIES
            cheerleader = Content.Load<Texture2D>("cheerleader");
            // All twelve enemy sheets use the same Initialize arguments. A new or resized enemy
            // sheet has to follow that layout or be given its own values.
            cheerleaderA.Initialize(cheerleader, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            clown = Content.Load<Texture2D>("clown");
            clownA.Initialize(clown, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            cowboy = Content.Load<Texture2D>("cowboy");
            cowboyA.Initialize(cowboy, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            ghost = Content.Load<Texture2D>("ghost");
            ghostA.Initialize(ghost, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            mummy = Content.Load<Texture2D>("mummy");
            mummyA.Initialize(mummy, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            ninja = Content.Load<Texture2D>("ninja");
            ninjaA.Initialize(ninja, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            nurse = Content.Load<Texture2D>("nurse");
            nurseA.Initialize(nurse, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            pirate = Content.Load<Texture2D>("pirate");
            pirateA.Initialize(pirate, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            princess = Content.Load<Texture2D>("princess");
            princessA.Initialize(princess, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            robot = Content.Load<Texture2D>("robot");
            robotA.Initialize(robot, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            vampire = Content.Load<Texture2D>("vampire");
            vampireA.Initialize(vampire, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            witch = Content.Load<Texture2D>("witch");
            witchA.Initialize(witch, Vector2.Zero, 37, 37, 4, 120, Color.White, 1f, true);

            //Boss Stuff!
            boss1Tex = Content.Load<Texture2D>("Bosses/boss1");
            // The three boss sheets share one set of Initialize arguments, with 50 by 50 frames
            // like the player's body.
            boss1.Initialize(boss1Tex, Vector2.Zero, 50, 50, 4, 120, Color.White, 1f, true);

            boss2Tex = Content.Load<Texture2D>("Bosses/boss2");
            boss2.Initialize(boss2Tex, Vector2.Zero, 50, 50, 4, 120, Color.White, 1f, true);

            bossFinalTex = Content.Load<Texture2D>("Bosses/bossFinal");
            bossFinal.Initialize(bossFinalTex, Vector2.Zero, 50, 50, 4, 120, Color.White, 1f, true);

            // BossEvents receives the boss animations only after all three have been initialized.
            bossEvents = new BossEvents(boss1, boss2, bossFinal, this);

            enemyList = new List<Enemy>();
            pathfindingQueue = new List<Enemy>();
            inflictedDamage = new List<FloatingText>();
            allSpawns = new List<Point>();
            closestSpawns = new List<Point>();

            // Wave intervals in seconds for quads 1 to 4. Lower values give more frequent waves of
            // five enemies, so quads 3 and 4 are twice as busy as quad 1.
            timer1 = 10;
            timer2 = 8;
            timer3 = 5;
            timer4 = 5;

            //Bullet Stuff
            bullet = Content.Load<Texture2D>("Bullet");
            rock = Content.Load<Texture2D>("theRock");
            paintball1 = Content.Load<Texture2D>("paintball1");
            paintball2 = Content.Load<Texture2D>("paintball2");
            paintball3 = Content.Load<Texture2D>("paintball3");
            bulletList = new List<Bullet>();


            partiTex = Content.Load<Texture2D>("particle");
            paintTex = Content.Load<Texture2D>("particle3");
            partiList = new List<Particle>();

            //Buttons

            //XBox Button
            xButton = Content.Load<Texture2D>("xButton");

            //Candy Stuff
            candyList = new List<Candy>();
            // candy1 to candy10 match addCandy's selector values 1 to 10. The tenth is reached
            // through addCandy's final else.
            candy1 = Content.Load<Texture2D>("Candy/candy1");
            candy2 = Content.Load<Texture2D>("Candy/candy2");
            candy3 = Content.Load<Texture2D>("Candy/candy3");
            candy4 = Content.Load<Texture2D>("Candy/candy4");
            candy5 = Content.Load<Texture2D>("Candy/candy5");
            candy6 = Content.Load<Texture2D>("Candy/candy6");
            candy7 = Content.Load<Texture2D>("Candy/candy7");
            candy8 = Content.Load<Texture2D>("Candy/candy8");
            candy9 = Content.Load<Texture2D>("Candy/candy9");
            candy10 = Content.Load<Texture2D>("Candy/candy10");
            candyText = new List<FloatingText>();

            //HUD
            vendorFont = Content.Load<SpriteFont>("vendorFont");
            dialogFont = Content.Load<SpriteFont>("dialogFont");
            healthText = Content.Load<SpriteFont>("healthText");
            ammoFont = Content.Load<SpriteFont>("ammoText");
            hudFont = Content.Load<SpriteFont>("AndyBold");
            // Reads the candy inventory once, so mercutio must already exist. It is created above,
            // which makes this line order-dependent.
            hudText = "Candy: " + mercutio.candyInventory;
            textBox = Content.Load<Texture2D>("textbox");
            hudCircle = Content.Load<Texture2D>("hudCircle2");
            heart = Content.Load<Texture2D>("heart2");
            slinghud = Content.Load<Texture2D>("slinghud");
            rubberhud = Content.Load<Texture2D>("rubberhud");
            boomhud = Content.Load<Texture2D>("boomhud");
            painthud = Content.Load<Texture2D>("painthud");
            noodlehud = Content.Load<Texture2D>("noodlehud");
            paddlehud = Content.Load<Texture2D>("paddlehud");
            candyhud = Content.Load<Texture2D>("candyhud");
            // The HUD starts on the slingshot icon, matching the body texture the player was
            // given.
            currentHudWeapon = slinghud;
            ammo = "";




            //Debug Text
            debugText = Content.Load<SpriteFont>("SpriteFont1");

            //Sounds
            soundfx = new SoundEffectLibrary(this);
            // The effects are loaded through the library, which takes this game instance.
            soundfx.LoadSoundEffects();

            porchLight = Content.Load<Texture2D>("light");
        }


        //EasyStorage

        public void PromptMe()
        {
            // EasyStorage setup. The save device is added to Components so the game loop updates
            // it. That is how its prompts and events get processed.
            EasyStorageSettings.SetSupportedLanguages(Language.English);
            PlayerSaveDevice device = new PlayerSaveDevice(p);
            Components.Add(device);
            saveDevice = device;

            //EasyStorage Events
            device.DeviceSelectorCanceled +=
                delegate(Object s, SaveDeviceEventArgs e)
                { e.Response = SaveDeviceEventResponse.Force; };

            // A disconnected device gets the same Force response, so a new device has to be
            // chosen.
            device.DeviceDisconnected +=
                delegate(Object s, SaveDeviceEventArgs e)
                { e.Response = SaveDeviceEventResponse.Force; };

            // Global.SaveDevice is assigned only in the DeviceSelected handler. Until it fires,
            // loadGame and saveGame have no device to use.
            device.PromptForDevice();
            device.DeviceSelected +=
            delegate(Object s, EventArgs e)
            {
                Global.SaveDevice = (SaveDevice)s;
            };
        }

        public void loadGame()
        {
            // Nothing changes when the options file does not exist. Global.SaveDevice must already
            // be set, because this line dereferences it.
            if (Global.SaveDevice.FileExists(Global.containerName, Global.fileName_options))
            {
                Global.SaveDevice.Load(Global.containerName, Global.fileName_options,
                (stream) =>
                {
                    // Reads fifteen lines in exactly the order saveGame writes them: six ints, six
                    // weapon flags, then three boss flags. Changing the order or count in one
                    // method without the other misreads every later field. A line that does not
                    // parse makes Parse throw.
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        // Retrieve saved progress
                        mercutio.health = int.Parse(reader.ReadLine());
                        mercutio.slingAmmo = int.Parse(reader.ReadLine());
                        mercutio.PaintAmmo = int.Parse(reader.ReadLine());
                        mercutio.rubberAmmo = int.Parse(reader.ReadLine());
                        mercutio.boomAmmo = int.Parse(reader.ReadLine());
                        mercutio.candyTotal = int.Parse(reader.ReadLine());

                        // bool.Parse accepts the "True" or "False" text that WriteLine produces
                        // for a bool, so these lines read back what saveGame wrote.
                        mercutio.quests.haveBoomstick = bool.Parse(reader.ReadLine());
                        mercutio.quests.haveNoodle = bool.Parse(reader.ReadLine());
                        mercutio.quests.havePaddleball = bool.Parse(reader.ReadLine());
                        mercutio.quests.havePaintball = bool.Parse(reader.ReadLine());
                        mercutio.quests.haveRubberband = bool.Parse(reader.ReadLine());
                        mercutio.quests.haveSlingshot = bool.Parse(reader.ReadLine());

                        // Restoring the boss flags also restores which boss triggers
                        // CheckForBossBattleStart can still fire.
                        boss1Complete = bool.Parse(reader.ReadLine());
                        boss2Complete = bool.Parse(reader.ReadLine());
                        bossFinalComplete = bool.Parse(reader.ReadLine());
                    }
                });

            }
        }

        public void saveGame()
        {
            // If the device is not ready, the call returns without saving and reports nothing.
            if (Global.SaveDevice.IsReady)
            {
                Global.SaveDevice.SaveAsync(
                    Global.containerName,
                    Global.fileName_options,
                    (stream) =>
                    {
                        // The writer disposes the stream when it leaves this block, which also
                        // flushes the written lines.
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            // File layout, one value per line: health, then sling, paint, rubber
                            // and boom ammo, then candyTotal. Six weapon flags follow, then three
                            // boss flags. loadGame reads them back in this same order.
                            writer.WriteLine(mercutio.health);
                            writer.WriteLine(mercutio.slingAmmo);
                            writer.WriteLine(mercutio.PaintAmmo);
                            writer.WriteLine(mercutio.rubberAmmo);
                            writer.WriteLine(mercutio.boomAmmo);
                            writer.WriteLine(mercutio.candyTotal);

                            writer.WriteLine(mercutio.quests.haveBoomstick);
                            writer.WriteLine(mercutio.quests.haveNoodle);
                            writer.WriteLine(mercutio.quests.havePaddleball);
                            writer.WriteLine(mercutio.quests.havePaintball);
                            writer.WriteLine(mercutio.quests.haveRubberband);
                            writer.WriteLine(mercutio.quests.haveSlingshot);

                            //Bosses
                            writer.WriteLine(boss1Complete);
                            writer.WriteLine(boss2Complete);
                            writer.WriteLine(bossFinalComplete);
                        }
                    }
                );
            }
        }
        #endregion

        /// <summary>
        /// Opens and closes its own sprite batch, so it must not be called between another Begin
        /// and End on the same SpriteBatch.
        /// </summary>
        public void drawLoadScreen(SpriteBatch sp)
        {
            sp.Begin();
            sp.Draw(loadingScreen, Vector2.Zero, Color.White);
            sp.End();
        }

        public void selectSpawn()
        {
            // Maps the spawn code to the world position where tile layout begins. Each branch also
            // copies startX into revertX for the row resets. A code that matches no branch leaves
            // startX, startY and revertX as they were. For example, spawn 2.3 gives startX -4940
            // and startY -320.
            if (spawn == 1)
            {
                startX = -1837;
                revertX = startX;
                startY = -2377;
            }
            if (spawn == 1.1)
            {
                startX = 500;
                revertX = startX;
                startY = -2040;
            }
            if (spawn == 1.2)
            {
                startX = 550;
                revertX = startX;
                startY = -440;
            }
            if (spawn == 1.3)
            {
                startX = -160;
                revertX = startX;
                startY = 210;
            }
            if (spawn == 1.4)
            {
                startX = -1760;
                revertX = startX;
                startY = 210;
            }
            if (spawn == 1.5)
            {
                startX = -3360;
                revertX = startX;
                startY = 210;
            }
            if (spawn == 2.1)
            {
                startX = -5620;
                revertX = startX;
                startY = -2040;
            }
            if (spawn == 2.2)
            {
                startX = -5620;
                revertX = startX;
                startY = -440;
            }
            if (spawn == 2.3)
            {
                startX = -4940;
                revertX = startX;
                startY = -320;
            }
            if (spawn == 2.4)
            {
                startX = -160;
                revertX = startX;
                startY = 270;
            }
            if (spawn == 2.5)
            {
                startX = -3360;
                revertX = startX;
                startY = 270;
            }
            if (spawn == 3.1)
            {
                startX = -170;
                revertX = startX;
                startY = -2720;
            }
            if (spawn == 3.2)
            {
                startX = -3351;
                revertX = startX;
                startY = -2720;
            }
            if (spawn == 3.3)
            {
                startX = -5600;
                revertX = startX;
                startY = -2030;
            }
            if (spawn == 3.4)
            {
                startX = -5640;
                revertX = startX;
                startY = -430;
            }
            if (spawn == 4.1)
            {
                startX = 530;
                revertX = startX;
                startY = -2040;
            }
            if (spawn == 4.2)
            {
                startX = -160;
                revertX = startX;
                startY = -2740;
            }
            if (spawn == 4.3)
            {
                startX = -1760;
                revertX = startX;
                startY = -2740;
            }
            if (spawn == 4.4)
            {
                startX = 530;
                revertX = startX;
                startY = -430;
            }
            if (spawn == 4.5)
            {
                startX = -3360;
                revertX = startX;
                startY = -2740;
            }
            if (spawn == 5.1)
            {
                startX = 0;
                revertX = startX;
                startY = -290;
            }
        }

        #region mapLoaders

        public void LoadMenuAssets()
        {
            // The song comes from Content, but the menu textures come from levelContent. After
            // unloadContent they have to be loaded again before a menu view draws them.
            Song menuSong = Content.Load<Song>("MenuSongV2");
            // Starts the menu music as soon as the menu assets load.
            MediaPlayer.Play(menuSong);
            startBackground = levelContent.Load<Texture2D>("press start");
            menuBackground = levelContent.Load<Texture2D>("mainMenu");
            mmUnderline = levelContent.Load<Texture2D>("mmunderline");
            credits = levelContent.Load<Texture2D>("credits");
        }
        public void LoadContentTopRight()
        {
            // Sets startX and startY for the walk-on pass.
            selectSpawn();
            //Change number to which unit you are in
            int count = 0;
            // count runs 0 to 3 and then wraps, so i 0 to 3 load A5 to A8 and i 4 to 7 load B5 to
            // B8. After eight steps count has wrapped twice and is back to 0 for the walk-under
            // loop.
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    Texture2D mapPic = levelContent.Load<Texture2D>("MapsWalkOn/" + "A" + (count + 5) + "-walkon-01");
                    hoodPic.Add(mapPic);

                }
                if (i < 8 && i >= 4)
                {
                    Texture2D mapPicB = levelContent.Load<Texture2D>("MapsWalkOn/" + "B" + (count + 5) +"-walkon-01");
                    hoodPic.Add(mapPicB);
                }
                count++;
                if (count > 3)
                {
                    count = 0;
                }
            }

            //x , y
            //left,right
            //up,down
            int rowOffset = 0;
            // Lays the eight tiles out as two rows of four, each 1600 pixels apart. hoodPic[i +
            // rowOffset] takes indices 0 to 3 for the top row and 4 to 7 for the bottom. With
            // spawn 1 the top row sits at x -1837, -237, 1363 and 2963, y -2377, and the bottom
            // row at y -777.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 4; i++)//width
                {
                    hoodList.Add(new Background(hoodPic[i + rowOffset], new Vector2(startX, startY), new Vector2(0, 0), this));
                    startX += 1600;
                }
                rowOffset += 4;
                // Returns to the left column and moves down one row before the next four tiles are
                // placed.
                startX = revertX;
                startY += 1600;
            }

            // The walk-on pass left startY 3200 lower, so selectSpawn resets the origin. The
            // walk-under tiles then land exactly on top of the walk-on tiles.
            selectSpawn();
            // Same A/B naming and wrap-around as the walk-on loop, using the walkunder file names.
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    Texture2D mapPicC = levelContent.Load<Texture2D>("MapsWalkUnder/" + "A" + (count + 5) + "-walkunder-01");
                    treeAndLightPic.Add(mapPicC);
                }
                if (i < 8 && i >= 4)//Opaque
                {
                    Texture2D mapPicD = levelContent.Load<Texture2D>("MapsWalkUnder/" + "B" + (count + 5) +"-walkunder-01");
                    treeAndLightPic.Add(mapPicD);

                }
                count++;
                if (count > 3)
                {
                    count = 0;
                }
            }
            rowOffset = 0;
            // Adds the walk-under tiles as hoodList entries 8 to 15, after all walk-on tiles, at
            // the same eight positions.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 4; i++)//width
                {
                    hoodList.Add(new Background(treeAndLightPic[i + rowOffset], new Vector2(startX, startY), new Vector2(0, 0), this));
                    startX += 1600;
                }
                rowOffset += 4;
                startX = revertX;
                startY += 1600;
            }
        }
        public void LoadContentTopLeft()
        {
            // Same two-pass layout as LoadContentTopRight, but it loads A1 to A4 and B1 to B4.
            selectSpawn();
            int count = 0;
            // count wraps after 3, so the suffixes run 1 to 4 for the A row and again for the B
            // row.
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    Texture2D mapPic = levelContent.Load<Texture2D>("MapsWalkOn/" + "A" + (count + 1) + "-walkon-01");
                    hoodPic.Add(mapPic);
                }
                if (i < 8 && i >= 4)
                {
                    Texture2D mapPicB = levelContent.Load<Texture2D>("MapsWalkOn/" + "B" + (count + 1) + "-walkon-01");
                    hoodPic.Add(mapPicB);

                }
                count++;
                if (count > 3)
                {
                    count = 0;
                }
            }
            //x , y
            //left,right
            //up,down
            int rowOffset = 0;
            // width : i , height : j // 
            for (int j = 0; j < 2; j++)
            {
                // Each tile sits 1600 pixels right of the one before. After four tiles the row
                // resets to revertX and moves 1600 down.
                for (int i = 0; i < 4; i++)//width
                {
                    hoodList.Add(new Background(hoodPic[i + rowOffset], new Vector2(startX, startY), new Vector2(0, 0), this));
                    startX += 1600;
                }
                rowOffset += 4;
                startX = revertX;
                startY += 1600;

            }
            // Resets the origin so the walk-under tiles cover the walk-on ones.
            selectSpawn();
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    Texture2D mapPicC = levelContent.Load<Texture2D>("MapsWalkUnder/" + "A" + (count + 1) + "-walkunder-01");
                    treeAndLightPic.Add(mapPicC);
                }
                if (i < 8 && i >= 4)//Opaque
                {
                    Texture2D mapPicD = levelContent.Load<Texture2D>("MapsWalkUnder/" + "B" + (count + 1) + "-walkunder-01");
                    treeAndLightPic.Add(mapPicD);

                }
                count++;
                if (count > 3)
                {
                    count = 0;
                }

            }
            rowOffset = 0;
            // Walk-under tiles become hoodList entries 8 to 15.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 4; i++)//width
                {
                    hoodList.Add(new Background(treeAndLightPic[i + rowOffset], new Vector2(startX, startY), new Vector2(0, 0), this));
                    startX += 1600;
                }
                rowOffset += 4;
                startX = revertX;
                startY += 1600;
            }
        }
        public void LoadContentBottomRight()
        {
            // Same two-pass layout, using the C and D sheets with suffixes 5 to 8.
            selectSpawn();
            //Change number to which unit you are in
            int count = 0;
            // i 0 to 3 load C5 to C8 and i 4 to 7 load D5 to D8. count ends at 0 for the second
            // loop.
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    Texture2D mapPic = levelContent.Load<Texture2D>("MapsWalkOn/" + "C" + (count + 5) + "-walkon-01");
                    hoodPic.Add(mapPic);

                }
                if (i < 8 && i >= 4)
                {
                    Texture2D mapPicB = levelContent.Load<Texture2D>("MapsWalkOn/" + "D" + (count + 5) + "-walkon-01");
                    hoodPic.Add(mapPicB);


                }
                count++;
                if (count > 3)
                {
                    count = 0;
                }
            }

            //x , y
            //left,right
            //up,down
            int rowOffset = 0;
            // Places the walk-on tiles in two rows of four, 1600 pixels apart.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 4; i++)//width
                {
                    hoodList.Add(new Background(hoodPic[i + rowOffset], new Vector2(startX, startY), new Vector2(0, 0), this));
                    startX += 1600;
                }
                rowOffset += 4;
                startX = revertX;
                startY += 1600;
            }

            // Resets the origin moved by the walk-on pass.
            selectSpawn();
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    Texture2D mapPicC = levelContent.Load<Texture2D>("MapsWalkUnder/" + "C" + (count + 5) + "-walkunder-01");
                    treeAndLightPic.Add(mapPicC);

                }
                if (i < 8 && i >= 4)//Opaque
                {
                    Texture2D mapPicD = levelContent.Load<Texture2D>("MapsWalkUnder/" + "D" + (count + 5) + "-walkunder-01");
                    treeAndLightPic.Add(mapPicD);


                }
                count++;
                if (count > 3)
                {
                    count = 0;
                }
            }
            rowOffset = 0;
            // Walk-under tiles become hoodList entries 8 to 15, over the walk-on ones.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 4; i++)//width
                {
                    hoodList.Add(new Background(treeAndLightPic[i + rowOffset], new Vector2(startX, startY), new Vector2(0, 0), this));
                    startX += 1600;
                }
                rowOffset += 4;
                startX = revertX;
                startY += 1600;
            }
        }
        public void LoadContentBottomLeft()
        {
            // Same two-pass layout, using the C and D sheets with suffixes 1 to 4.
            selectSpawn();
            int count = 0;
            // count wraps after 3, so each row loads suffixes 1 to 4.
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    Texture2D mapPic = levelContent.Load<Texture2D>("MapsWalkOn/" + "C" + (count + 1) + "-walkon-01");
                    hoodPic.Add(mapPic);
                }
                if (i < 8 && i >= 4)
                {
                    Texture2D mapPicB = levelContent.Load<Texture2D>("MapsWalkOn/" + "D" + (count + 1) + "-walkon-01");
                    hoodPic.Add(mapPicB);


                }
                count++;
                if (count > 3)
                {
                    count = 0;
                }
            }
            int rowOffset = 0;
            // width : i , height : j // 
            for (int j = 0; j < 2; j++)
            {
                // Two rows of four walk-on tiles, each 1600 pixels apart.
                for (int i = 0; i < 4; i++)//width
                {
                    hoodList.Add(new Background(hoodPic[i + rowOffset], new Vector2(startX, startY), new Vector2(0, 0), this));
                    startX += 1600;
                }
                rowOffset += 4;
                startX = revertX;
                startY += 1600;
            }
            // Resets the origin before the walk-under pass.
            selectSpawn();
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    Texture2D mapPicC = levelContent.Load<Texture2D>("MapsWalkUnder/" + "C" + (count + 1) + "-walkunder-01");
                    treeAndLightPic.Add(mapPicC);
                }
                if (i < 8 && i >= 4)//Opaque
                {
                    Texture2D mapPicD = levelContent.Load<Texture2D>("MapsWalkUnder/" + "D" + (count + 1) + "-walkunder-01");
                    treeAndLightPic.Add(mapPicD);

                }
                count++;
                if (count > 3)
                {
                    count = 0;
                }

            }
            rowOffset = 0;
            // Walk-under tiles become hoodList entries 8 to 15.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 4; i++)//width
                {
                    hoodList.Add(new Background(treeAndLightPic[i + rowOffset], new Vector2(startX, startY), new Vector2(0, 0), this));
                    startX += 1600;
                }
                rowOffset += 4;
                startX = revertX;
                startY += 1600;
            }
        }
        public void LoadVendor()
        {
            // The vendor map is a single tile placed at the spawn origin.
            selectSpawn();

            Texture2D Vendor1 = levelContent.Load<Texture2D>("vendor house1");
            hoodPic.Add(Vendor1);
            // Reads hoodPic[0], so hoodPic must be empty before this call, or an older texture
            // would be used.
            hoodList.Add(new Background(hoodPic[0], new Vector2(startX, startY), Vector2.Zero, this));


            // The shop panels are loaded through levelContent, so unloadContent disposes them
            // along with the vendor tile.
            vendorAmmo = levelContent.Load<Texture2D>("vendorAmmo");
            vendorWeapons = levelContent.Load<Texture2D>("vendorWeapons");
        }
        #endregion

        //WHEN WE WANT TO SWITCH MAPS AND LOAD A NEW ONE
        public void unloadContent()
        {
            // Disposes everything levelContent loaded, including the menu textures, so the
            // textures still held in these lists are cleared right after. Assets loaded through
            // Content, such as the HUD, enemies and sounds, are not affected.
            levelContent.Unload();
            hoodList.Clear();
            hoodPic.Clear();
            housePic.Clear();
            treeAndLightPic.Clear();
        }

        public void chooseSpawns()
        {
            // Both lists are rebuilt from scratch on every call, and the spawn methods call it on
            // every call as well.
            allSpawns.Clear();
            closestSpawns.Clear();

            // For quads 1 to 4 this block and the three below set currentTimer, fill the quad's
            // map-point table, and keep the two points nearest the player that are still more than
            // 650 world units away. For any other mapQuad both lists stay empty, and the spawn
            // methods' closestSpawns[0] and [1] then have nothing to read.
            if (mapQuad == 1)
            {
                currentTimer = timer1;
                allSpawns.Add(new Point(137, 149));
                allSpawns.Add(new Point(162, 149));
                allSpawns.Add(new Point(106, 149));
                allSpawns.Add(new Point(63, 149));
                allSpawns.Add(new Point(20, 149));
                allSpawns.Add(new Point(150, 136));
                allSpawns.Add(new Point(193, 187));
                allSpawns.Add(new Point(32, 86));
                allSpawns.Add(new Point(60, 75));
                allSpawns.Add(new Point(50, 50));
                allSpawns.Add(new Point(50, 12));
                allSpawns.Add(new Point(150, 12));
                allSpawns.Add(new Point(177, 57));
                allSpawns.Add(new Point(150, 65));
                allSpawns.Add(new Point(250, 10));
                allSpawns.Add(new Point(260, 50));
                allSpawns.Add(new Point(230, 50));
                allSpawns.Add(new Point(330, 56));
                allSpawns.Add(new Point(375, 18));
                allSpawns.Add(new Point(375, 60));

                // Both picks start at map point (0, 0), so a candidate is accepted only if it is
                // nearer to the player than that point's world position. If no candidate
                // qualifies, both results stay (0, 0).
                Point close1 = new Point(0, 0);
                Point close2 = new Point(0, 0);

                for (int i = 0; i < allSpawns.Count; i++)
                {
                    // The first test admits a candidate that beats the current second choice and
                    // is beyond 650. The inner test then decides whether it also beats the first
                    // choice. For example, with (0, 0) at 2000, candidates at 700, 900, 600 and
                    // 800 give 700, then 700 and 900, then 600 is rejected, then 700 and 800.
                    if (Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) < Vector2.Distance(mercutio.map.MapToWorld(close2, true), mercutio.pos)
                    && Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) > 650)
                    {
                        if (Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) < Vector2.Distance(mercutio.map.MapToWorld(close1, true), mercutio.pos)
                            && Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) > 650)
                        {
                            // The new nearest point moves the old close1 into close2.
                            close2 = close1;
                            close1 = allSpawns[i];
                        }
                        else
                        {
                            // Nearer than close2 but not close1, so it only replaces the second
                            // choice.
                            close2 = allSpawns[i];
                        }
                    }
                }

                // Always two entries, which the spawn methods pick between with gen.Next(0, 2).
                closestSpawns.Add(close1);
                closestSpawns.Add(close2);
                                
                
            }
            if (mapQuad == 2)
            {
                // Quad 2 uses the 8-second interval and its own point table, with the same
                // nearest-two selection.
                currentTimer = timer2;
                allSpawns.Add(new Point(377, 148));
                allSpawns.Add(new Point(327, 148));
                allSpawns.Add(new Point(277, 148));
                allSpawns.Add(new Point(237, 148));
                allSpawns.Add(new Point(177, 148));
                allSpawns.Add(new Point(137, 148));
                allSpawns.Add(new Point(77, 148));
                allSpawns.Add(new Point(50, 150));
                allSpawns.Add(new Point(50, 100));
                allSpawns.Add(new Point(50, 50));
                allSpawns.Add(new Point(50, 10));
                allSpawns.Add(new Point(100, 50));
                allSpawns.Add(new Point(150, 50));
                allSpawns.Add(new Point(200, 50));
                allSpawns.Add(new Point(250, 60));
                allSpawns.Add(new Point(275, 30));
                allSpawns.Add(new Point(350, 50));
                allSpawns.Add(new Point(350, 100));

                Point close1 = new Point(0, 0);
                Point close2 = new Point(0, 0);

                for (int i = 0; i < allSpawns.Count; i++)
                {
                    // Same selection rule as quad 1: under the current second choice and beyond
                    // 650 to be kept, and under the first choice to become first.
                    if (Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) < Vector2.Distance(mercutio.map.MapToWorld(close2, true), mercutio.pos)
                       && Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) > 650)
                    {
                        if (Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) < Vector2.Distance(mercutio.map.MapToWorld(close1, true), mercutio.pos)
                            && Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) > 650)
                        {
                            close2 = close1;
                            close1 = allSpawns[i];
                        }
                        else
                        {
                            close2 = allSpawns[i];
                        }
                    }
                }

                closestSpawns.Add(close1);
                closestSpawns.Add(close2);
            }
            if (mapQuad == 3)
            {
                // Quad 3 uses the 5-second interval.
                currentTimer = timer3;
                allSpawns.Add(new Point(50, 150));
                allSpawns.Add(new Point(50, 100));
                allSpawns.Add(new Point(50, 50));
                allSpawns.Add(new Point(100, 50));
                allSpawns.Add(new Point(140, 50));
                allSpawns.Add(new Point(150, 100));
                allSpawns.Add(new Point(250, 150));
                allSpawns.Add(new Point(250, 100));
                allSpawns.Add(new Point(250, 50));
                allSpawns.Add(new Point(300, 150));
                allSpawns.Add(new Point(350, 150));
                allSpawns.Add(new Point(310, 55));
                allSpawns.Add(new Point(356, 18));
                allSpawns.Add(new Point(360, 82));

                Point close1 = new Point(0, 0);
                Point close2 = new Point(0, 0);

                for (int i = 0; i < allSpawns.Count; i++)
                {
                    // Same nearest-two rule with the 650 minimum distance.
                    if (Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) < Vector2.Distance(mercutio.map.MapToWorld(close2, true), mercutio.pos)
                        && Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) > 650)
                    {
                        if (Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) < Vector2.Distance(mercutio.map.MapToWorld(close1, true), mercutio.pos)
                            && Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) > 650)
                        {
                            close2 = close1;
                            close1 = allSpawns[i];
                        }
                        else
                        {
                            close2 = allSpawns[i];
                        }
                    }
                }

                closestSpawns.Add(close1);
                closestSpawns.Add(close2);
            }
            if (mapQuad == 4)
            {
                // Quad 4 also uses the 5-second interval.
                currentTimer = timer4;
                allSpawns.Add(new Point(50, 50));
                allSpawns.Add(new Point(100, 50));
                allSpawns.Add(new Point(150, 60));
                allSpawns.Add(new Point(150, 40));
                allSpawns.Add(new Point(150, 100));
                allSpawns.Add(new Point(150, 140));
                allSpawns.Add(new Point(150, 160));
                allSpawns.Add(new Point(50, 150));
                allSpawns.Add(new Point(100, 150));
                allSpawns.Add(new Point(140, 150));
                allSpawns.Add(new Point(160, 150));
                allSpawns.Add(new Point(200, 150));
                allSpawns.Add(new Point(250, 150));
                allSpawns.Add(new Point(300, 150));
                allSpawns.Add(new Point(350, 150));
                allSpawns.Add(new Point(350, 100));
                allSpawns.Add(new Point(350, 50));
                allSpawns.Add(new Point(300, 50));
                allSpawns.Add(new Point(370, 180));

                Point close1 = new Point(0, 0);
                Point close2 = new Point(0, 0);

                for (int i = 0; i < allSpawns.Count; i++)
                {
                    // Same nearest-two rule with the 650 minimum distance.
                    if (Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) < Vector2.Distance(mercutio.map.MapToWorld(close2, true), mercutio.pos)
                       && Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) > 650)
                    {
                        if (Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) < Vector2.Distance(mercutio.map.MapToWorld(close1, true), mercutio.pos)
                            && Vector2.Distance(mercutio.map.MapToWorld(allSpawns[i], true), mercutio.pos) > 650)
                        {
                            close2 = close1;
                            close1 = allSpawns[i];
                        }
                        else
                        {
                            close2 = allSpawns[i];
                        }
                    }
                }

                closestSpawns.Add(close1);
                closestSpawns.Add(close2);
            }
        }

        public void CheckForBossBattleStart(GameTime g)
        {
            //Checks for each map quad to see when the player is encompassed by the trigger
            //Map #'s can be changed, we can go every X to trigger the boss battle
            //If the player's location equals a spot on the map that Y number it will trigger the Event
            //Top right - Boss1
            if (mapQuad == 3 && hoodList[0].pos.X < -1200 && hoodList[0].pos.X > -2700
                && hoodList[0].pos.Y < -1650 && boss1Complete == false)
            {
                // Boss 1 fires in quad 3 while the tile's X is between -2700 and -1200 and its Y
                // is below -1650, as long as boss1 is not complete.
                bossEvents.event1 = true;
            }
            //Top left - Boss2
            if (mapQuad == 3 && hoodList[0].pos.X < -4200 && hoodList[0].pos.X > -5750
                && hoodList[0].pos.Y > -1200 && boss2Complete == false)
            {
                // Boss 2 also lives in quad 3, with X between -5750 and -4200 and Y above -1200.
                bossEvents.event2 = true;
            }
            //Bottom Left - Boss3
            if (mapQuad == 4 && hoodList[0].pos.X < -2700 && hoodList[0].pos.X > -3900
                && hoodList[0].pos.Y > -1200 && bossFinalComplete == false
                && boss1Complete == true && boss2Complete == true)
            {
                // The final boss needs quad 4, the X and Y window, and both earlier bosses
                // completed.
                bossEvents.eventFinal = true;
            }
        }

        public void SpawnEnemiesWithTimer(GameTime g)
        {
            // Adds this frame's elapsed seconds. chooseSpawns then refreshes the spawn points and
            // currentTimer on every frame, not only when a wave fires.
            enemyTimer += g.ElapsedGameTime.TotalSeconds;
            chooseSpawns();
            if (enemyTimer > currentTimer)
            {
                // Goes back to 0 instead of subtracting the interval, so any time past
                // currentTimer is dropped. At 60 frames per second with a 5-second interval, a
                // wave comes roughly every 300 frames.
                enemyTimer = 0;
                // Each wave adds five enemies, each placed independently at one of the two chosen
                // spawn points.
                for (int i = 0; i < 5; i++)
                {
                    // Next(0, 2) returns 0 or 1 with equal odds, choosing closestSpawns[0] or [1].
                    int startPointDecider = gen.Next(0, 2);

                    Point enemyPosition;

                    if (startPointDecider == 0)
                    {
                        enemyPosition = closestSpawns[0];
                    }
                    else
                    {
                        enemyPosition = closestSpawns[1];
                    }

                    //Spawn Random Enemies Around the Map
                    int enemySpawnPlace = gen.Next(0, 12);
                    if (enemySpawnPlace == 0)
                    {
                        enemyList.Add(new Cheerleader(cheerleaderA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 1)
                    {
                        enemyList.Add(new Clown(clownA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 2)
                    {
                        enemyList.Add(new Cowboy(cowboyA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 3)
                    {
                        enemyList.Add(new Ghost(ghostA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 4)
                    {
                        enemyList.Add(new Mummy(mummyA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 5)
                    {
                        enemyList.Add(new Ninja(ninjaA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 6)
                    {
                        enemyList.Add(new Nurse(nurseA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 7)
                    {
                        enemyList.Add(new Pirate(pirateA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 8)
                    {
                        enemyList.Add(new Princess(princessA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 9)
                    {
                        enemyList.Add(new Robot(robotA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 10)
                    {
                        enemyList.Add(new Vampire(vampireA, mercutio.pos, enemyPosition, this));
                    }
                    else if (enemySpawnPlace == 11)
                    {
                        enemyList.Add(new Witch(witchA, mercutio.pos, enemyPosition, this));
                    }
                }
            }
        }

        public void SpawnEnemiesNoTimer()
        {
            // Adds exactly one enemy straight away, regardless of enemyTimer, after refreshing the
            // spawn points.
            chooseSpawns();
            for (int i = 0; i < 1; i++)
            {
                // Equal chance of either chosen spawn point.
                int startPointDecider = gen.Next(0, 2);

                Point enemyPosition;

                if (startPointDecider == 0)
                {
                    enemyPosition = closestSpawns[0];
                }
                else
                {
                    enemyPosition = closestSpawns[1];
                }


                //Spawn Random Enemies Around the Map
                int enemySpawnPlace = gen.Next(0, 12);
                if (enemySpawnPlace == 0)
                {
                    enemyList.Add(new Cheerleader(cheerleaderA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 1)
                {
                    enemyList.Add(new Clown(clownA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 2)
                {
                    enemyList.Add(new Cowboy(cowboyA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 3)
                {
                    enemyList.Add(new Ghost(ghostA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 4)
                {
                    enemyList.Add(new Mummy(mummyA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 5)
                {
                    enemyList.Add(new Ninja(ninjaA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 6)
                {
                    enemyList.Add(new Nurse(nurseA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 7)
                {
                    enemyList.Add(new Pirate(pirateA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 8)
                {
                    enemyList.Add(new Princess(princessA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 9)
                {
                    enemyList.Add(new Robot(robotA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 10)
                {
                    enemyList.Add(new Vampire(vampireA, mercutio.pos, enemyPosition, this));
                }
                else if (enemySpawnPlace == 11)
                {
                    enemyList.Add(new Witch(witchA, mercutio.pos, enemyPosition, this));
                }
            }
        }

        //Add Explosion Particles from Boomstick
        public void addBoom(Vector2 pos)
        {
            // Thirty particles, each given a random angle in [0, 2π). Cos and sin of that angle
            // form a unit-length direction, so the burst spreads evenly in all directions from
            // pos.
            for (int i = 0; i < 30; i++)
            {
                float angle = (float)(gen.NextDouble() * Math.PI * 2);
                float x = (float)Math.Cos(angle);
                float y = (float)Math.Sin(angle);
                partiList.Add(new Boom(partiTex, pos, new Vector2(x, y), this));
            }
        }

        public void addCandy(Vector2 enemyPosition, bool track)
        {
            // Next(1, 11) gives 1 to 10. Values 1 to 9 take the matching texture and the final
            // else covers 10. The fourth Candy argument is a multiple of ten from 0 to 350, drawn
            // separately for each drop.
            int candySelector = gen.Next(1, 11);
            if (candySelector == 1)
            {
                candyList.Add(new Candy(candy1, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
            else if (candySelector == 2)
            {
                candyList.Add(new Candy(candy2, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
            else if (candySelector == 3)
            {
                candyList.Add(new Candy(candy3, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
            else if (candySelector == 4)
            {
                candyList.Add(new Candy(candy4, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
            else if (candySelector == 5)
            {
                candyList.Add(new Candy(candy5, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
            else if (candySelector == 6)
            {
                candyList.Add(new Candy(candy6, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
            else if (candySelector == 7)
            {
                candyList.Add(new Candy(candy7, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
            else if (candySelector == 8)
            {
                candyList.Add(new Candy(candy8, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
            else if (candySelector == 9)
            {
                candyList.Add(new Candy(candy9, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
            else
            {
                candyList.Add(new Candy(candy10, enemyPosition, this,
                    gen.Next(0, 36) * 10, track));
            }
        }

        #region updateVoid
        //Set it to the GameView so that we can switch when we want
        //Insert the views here to swap the views!
        public void LoadGame()
        {
            // Replacing the view is the whole switch. The next Update and Draw go to the GameView.
            currentView = new GameView(gameWidth, gameHeight, this);
            isStarted = true;
        }
        public void LoadMenu(){
            // Builds a new menu view from menuBackground, which must still be loaded (see
            // LoadMenuAssets and unloadContent).
            currentView = new MenuView(menuBackground, gameWidth, gameHeight, this);
        }

        #endregion

        #region Updates and Draws
        protected override void Update(GameTime gameTime)
        {
            // The current view updates before base.Update, which updates registered components
            // such as the save device added in PromptMe.
            currentView.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Cleared to black each frame before the view draws with the shared spriteBatch.
            GraphicsDevice.Clear(Color.Black);
            currentView.Draw(spriteBatch);
            base.Draw(gameTime);
        }
        #endregion
    }
}
