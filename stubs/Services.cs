// Stand-ins for the phone and the outside services the game calls: Android's Java bridge
// (AndroidJavaClass, AndroidJavaObject), Social and the social platform interfaces, the ads
// service (UnityEngine.Advertisements), the store's billing (UnityEngine.Purchasing) and Google
// Play Games sign-in (GooglePlayGames). None is rebuilt: each records and prints what it is asked.
// The billing stand-in sells nothing: no product has a receipt and every purchase is refused;
// only a test's own call to SetReceipt gives one. Sign-in fails unless a test signs an account in.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static List<string> calls = new List<string>();
        string m_name;

        public AndroidJavaObject(string _name) { m_name = _name; }

        public T Call<T>(string _method, params object[] _arguments)
        {
            Record(m_name + "." + _method + "(" + string.Join(", ", _arguments) + ")");
            return default(T);
        }

        public T GetStatic<T>(string _field) where T : class
        {
            Record(m_name + "." + _field);
            return new AndroidJavaObject(m_name + "." + _field) as T;
        }

        static void Record(string _call)
        {
            calls.Add(_call);
            Engine.Print("android: " + _call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string _name) : base(_name) { }
    }

    public static class Social
    {
        public static ISocialPlatform Active = new LocalPlatform();
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

        /// <summary>
        /// The platform before any is activated: nobody can sign in.
        /// </summary>
        class LocalPlatform : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> _callback) { _callback(false); }
            public void ShowAchievementsUI() { Engine.Print("social: no platform for achievements"); }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> _callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowAchievementsUI();
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>
    /// An ad is ready once the service is initialised, and always plays to the end.
    /// </summary>
    public static class Advertisement
    {
        public static bool isInitialized;

        public static void Initialize(string _gameId)
        {
            isInitialized = true;
            Engine.Print("ads: initialised with game id " + _gameId);
        }

        public static bool IsReady(string _placement) { return isInitialized; }

        public static void Show(string _placement, ShowOptions _options)
        {
            Engine.Print("ads: " + _placement + " shown");
            _options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace UnityEngine.Purchasing
{
    public class Product
    {
        public string id;
        public decimal price;
        public bool hasReceipt { get; internal set; }
    }

    /// <summary>
    /// The store's catalogue, filled by the host as a store console would.
    /// </summary>
    public static class Store
    {
        static Dictionary<string, Product> s_products = new Dictionary<string, Product>();

        public static void AddProduct(string _id, decimal _price)
        {
            s_products[_id] = new Product { id = _id, price = _price };
        }

        public static Product WithID(string _id)
        {
            Product product;
            return s_products.TryGetValue(_id, out product) ? product : null;
        }

        /// <summary>
        /// Nothing is sold here: every purchase answers not bought.
        /// </summary>
        public static void InitiatePurchase(Product _product, Action<bool> _result)
        {
            Engine.Print("store: purchase of " + _product.id + " refused");
            _result(false);
        }

        /// <summary>
        /// For tests only.
        /// </summary>
        public static void SetReceipt(string _id, bool _hasReceipt)
        {
            s_products[_id].hasReceipt = _hasReceipt;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum Gravity { TOP, BOTTOM }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using UnityEngine;

    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; private set; }
        public static bool DebugLogEnabled;

        /// <summary>
        /// The account signed in on the phone: none, unless a test sets one.
        /// </summary>
        public static string signedInAccount;

        public int achievementsShown;
        public Gravity gravity;

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration _config)
        {
            Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Engine.Print("google play: activated");
            return Instance;
        }

        public void Authenticate(Action<bool> _callback)
        {
            authenticated = signedInAccount != null;
            Engine.Print("google play: sign-in " + (authenticated ? "as " + signedInAccount : "failed"));
            _callback(authenticated);
        }

        public void SetGravityForPopups(Gravity _gravity) { gravity = _gravity; }

        public void ShowAchievementsUI()
        {
            achievementsShown++;
            Engine.Print("google play: achievements UI shown");
        }
    }
}
