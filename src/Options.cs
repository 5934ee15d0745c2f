/*
 * Builds the shop tables for lives, pumps, Kerss items and purchases, created once on the first
 * read of Instance, which calls Init. Each table is an array of Elem records filled field by
 * field: Id equal to the index, Price, Power and an icon from Resources, with Title and
 * Description set only for Purchases. Callers read the arrays from the singleton. An Options built
 * with new holds arrays of nulls until Init runs.
 */
using UnityEngine;
public class Options
{
    private static Options instance;
    /// <summary>
    /// Lazy singleton: the first read creates the object and runs Init before returning it.
    /// </summary>
    public static Options Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Options();
                instance.Init();
            }
            return instance;
        }
    }
    /// <summary>
    /// Plain record for one shop row. The parameterless constructor leaves every field at its
    /// default so Init can fill it.
    /// </summary>
    public class Elem
    {
        public int Id;
        public int Price;
        public int Power;
        public string Title;
        public string Description;
        public Texture2D Ikon;
        public Elem() { }
        public Elem(int id, int price, int power, Texture2D ikon, string title, string description)
        {
            Id = id;
            Price = price;
            Power = power;
            Ikon = ikon;
            Title = title;
            Description = description;
        }
    }
    public Elem[] Lives = new Elem[4];
    public Elem[] Pumps = new Elem[7];
    public Elem[] Kerss = new Elem[7];
    public Elem[] Purchases = new Elem[9];
    static int movement = 2;
    static int coins;
    static int wins;
    static int winsinarow;
    static int facebooked;
    static bool Finished;
    /// <summary>
    /// Reallocates all four arrays first, so references taken before a repeat call still point at
    /// the old tables.
    /// </summary>
    public void Init()
    {
        Lives = new Elem[4];
        Pumps = new Elem[7];
        Kerss = new Elem[7];
        Purchases = new Elem[9];
        // Every slot gets an empty Elem first, because the assignments below write into existing
        // objects and would throw NullReferenceException on a null slot.
        for (int i = 0; i < Lives.Length; i++)
        {
            Lives[i] = new Elem();
        }
        for (int i = 0; i < Pumps.Length; i++)
        {
            Pumps[i] = new Elem();
        }
        for (int i = 0; i < Kerss.Length; i++)
        {
            Kerss[i] = new Elem();
        }
        for (int i = 0; i < Purchases.Length; i++)
        {
            Purchases[i] = new Elem();
        }
        // In every table the Id equals the array index.
        Lives[0].Id = 0;
        Lives[1].Id = 1;
        Lives[2].Id = 2;
        Lives[3].Id = 3;
        Pumps[0].Id = 0;
        Pumps[1].Id = 1;
        Pumps[2].Id = 2;
        Pumps[3].Id = 3;
        Pumps[4].Id = 4;
        Pumps[5].Id = 5;
        Pumps[6].Id = 6;
        Kerss[0].Id = 0;
        Kerss[1].Id = 1;
        Kerss[2].Id = 2;
        Kerss[3].Id = 3;
        Kerss[4].Id = 4;
        Kerss[5].Id = 5;
        Kerss[6].Id = 6;
        // Lives power rises from 1 to 4 as the price rises from 0 to 200000.
        Lives[0].Price = 0;
        Lives[1].Price = 3000;
        Lives[2].Price = 40000;
        Lives[3].Price = 200000;
        Pumps[0].Price = 0;
        Pumps[1].Price = 1000;
        Pumps[2].Price = 5000;
        Pumps[3].Price = 10000;
        Pumps[4].Price = 50000;
        Pumps[5].Price = 100000;
        Pumps[6].Price = 200000;
        Kerss[0].Price = 0;
        Kerss[1].Price = 1000;
        Kerss[2].Price = 5000;
        Kerss[3].Price = 50000;
        Kerss[4].Price = 100000;
        Kerss[5].Price = 150000;
        Kerss[6].Price = 200000;
        Lives[0].Power = 1;
        Lives[1].Power = 2;
        Lives[2].Power = 3;
        Lives[3].Power = 4;
        // Pumps power falls as the price rises: the free tier has 6 and the 200000 tier has 0.
        Pumps[0].Power = 6;
        Pumps[1].Power = 5;
        Pumps[2].Power = 4;
        Pumps[3].Power = 3;
        Pumps[4].Power = 2;
        Pumps[5].Power = 1;
        Pumps[6].Power = 0;
        // Kerss tiers 2 and 3 both carry 30, at prices 5000 and 50000.
        Kerss[0].Power = 7;
        Kerss[1].Power = 15;
        Kerss[2].Power = 30;
        Kerss[3].Power = 30;
        Kerss[4].Power = 45;
        Kerss[5].Power = 60;
        Kerss[6].Power = 200;
        // Resources.Load runs once per slot, even where slots share a path. A missing asset leaves
        // Ikon null.
        Lives[0].Ikon = (Texture2D)Resources.Load("ikons/life_ball", typeof(Texture2D));
        Lives[1].Ikon = (Texture2D)Resources.Load("ikons/life_ball", typeof(Texture2D));
        Lives[2].Ikon = (Texture2D)Resources.Load("ikons/life_ball", typeof(Texture2D));
        Lives[3].Ikon = (Texture2D)Resources.Load("ikons/life_ball", typeof(Texture2D));
        Pumps[0].Ikon = (Texture2D)Resources.Load("ikons/pump", typeof(Texture2D));
        Pumps[1].Ikon = (Texture2D)Resources.Load("ikons/pump", typeof(Texture2D));
        Pumps[2].Ikon = (Texture2D)Resources.Load("ikons/pump", typeof(Texture2D));
        Pumps[3].Ikon = (Texture2D)Resources.Load("ikons/pump", typeof(Texture2D));
        Pumps[4].Ikon = (Texture2D)Resources.Load("ikons/pump", typeof(Texture2D));
        Pumps[5].Ikon = (Texture2D)Resources.Load("ikons/pump", typeof(Texture2D));
        Pumps[6].Ikon = (Texture2D)Resources.Load("ikons/pump", typeof(Texture2D));
        Kerss[0].Ikon = (Texture2D)Resources.Load("ikons/turbo", typeof(Texture2D));
        Kerss[1].Ikon = (Texture2D)Resources.Load("ikons/turbo", typeof(Texture2D));
        Kerss[2].Ikon = (Texture2D)Resources.Load("ikons/turbo", typeof(Texture2D));
        Kerss[3].Ikon = (Texture2D)Resources.Load("ikons/turbo", typeof(Texture2D));
        Kerss[4].Ikon = (Texture2D)Resources.Load("ikons/turbo", typeof(Texture2D));
        Kerss[5].Ikon = (Texture2D)Resources.Load("ikons/turbo", typeof(Texture2D));
        Kerss[6].Ikon = (Texture2D)Resources.Load("ikons/turbo", typeof(Texture2D));
        Purchases[0].Id = 0;
        Purchases[1].Id = 1;
        Purchases[2].Id = 2;
        Purchases[3].Id = 3;
        Purchases[4].Id = 4;
        Purchases[5].Id = 5;
        Purchases[6].Id = 6;
        Purchases[7].Id = 7;
        Purchases[8].Id = 8;
        // Purchase prices are small whole numbers from 0 to 55, unlike the coin prices of the
        // tiers above, and three of them are 0.
        Purchases[0].Price = 0;
        Purchases[1].Price = 0;
        Purchases[2].Price = 0;
        Purchases[3].Price = 6;
        Purchases[4].Price = 6;
        Purchases[5].Price = 33;
        Purchases[6].Price = 33;
        Purchases[7].Price = 42;
        Purchases[8].Price = 55;
        // The non-zero Power values match the coin amounts named in the descriptions, for example
        // 160000 for Medium Pack; the other entries carry 0.
        Purchases[0].Power = 75000;
        Purchases[1].Power = 0;
        Purchases[2].Power = 0;
        Purchases[3].Power = 160000;
        Purchases[4].Power = 0;
        Purchases[5].Power = 0;
        Purchases[6].Power = 450000;
        Purchases[7].Power = 650000;
        Purchases[8].Power = 0;
        // Only Purchases get a Title and Description. Lives, Pumps and Kerss keep null text.
        Purchases[0].Title = "Starter Pack";
        Purchases[1].Title = "Remove AD";
        Purchases[2].Title = "Coin Doubler";
        Purchases[3].Title = "Medium Pack";
        Purchases[4].Title = "Life Pack";
        Purchases[5].Title = "Ball Pack";
        Purchases[6].Title = "Mega Pack";
        Purchases[7].Title = "Giga Pack";
        Purchases[8].Title = "All you want";
        Purchases[0].Description = "75 000 Coins for a neat start.";
        Purchases[1].Description = "Removes Advertisements.";
        Purchases[2].Description = "Doubles the coins earned.";
        Purchases[3].Description = "Gives 160 000 Coins.";
        Purchases[4].Description = "Gives All 4 lives.";
        Purchases[5].Description = "Unlocks all the balls.";
        Purchases[6].Description = "Gives 450 000 Coins.";
        Purchases[7].Description = "Gives 650 000 Coins.";
        Purchases[8].Description = "Unlocks everything.";
        Purchases[0].Ikon = (Texture2D)Resources.Load("ikons/starter_pack_new", typeof(Texture2D));
        Purchases[1].Ikon = (Texture2D)Resources.Load("ikons/no_ad", typeof(Texture2D));
        Purchases[2].Ikon = (Texture2D)Resources.Load("ikons/double_coin", typeof(Texture2D));
        Purchases[3].Ikon = (Texture2D)Resources.Load("ikons/starter_pack", typeof(Texture2D));
        Purchases[4].Ikon = (Texture2D)Resources.Load("ikons/life_ball", typeof(Texture2D));
        Purchases[5].Ikon = (Texture2D)Resources.Load("ikons/all_ball", typeof(Texture2D));
        Purchases[6].Ikon = (Texture2D)Resources.Load("ikons/mega_pack", typeof(Texture2D));
        Purchases[7].Ikon = (Texture2D)Resources.Load("ikons/giga_pack", typeof(Texture2D));
        Purchases[8].Ikon = (Texture2D)Resources.Load("ikons/unlock_everything", typeof(Texture2D));
        movement = 1;
        Finished = true;
    }
}
