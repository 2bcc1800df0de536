// Stand-in for the Game Jolt API and UI (a sign-in, trophy and leaderboard service): users, trophies and scores kept in memory, and the sign-in, trophies and leaderboards windows.
using System;
using System.Collections.Generic;
using GameJolt.API.Core;
using GameJolt.API.Objects;
using GameJolt.UI.Controllers;
using UnityEngine;

namespace GameJolt.API.Core
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        /// <summary>Made on demand, kept across scenes.</summary>
        public static T Instance
        {
            get
            {
                if (!instance)
                {
                    GameObject go = new GameObject(typeof(T).FullName);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }
    }

    /// <summary>The service's memory: each user's unlocked trophies and each table's scores.</summary>
    public static class Service
    {
        public static readonly Dictionary<string, HashSet<int>> trophies = new Dictionary<string, HashSet<int>>();
        public static readonly Dictionary<int, List<string>> scores = new Dictionary<int, List<string>>();

        internal static void Reset() { trophies.Clear(); scores.Clear(); }

        internal static HashSet<int> Held(User user)
        {
            if (!trophies.TryGetValue(user.Name, out HashSet<int> held)) trophies[user.Name] = held = new HashSet<int>();
            return held;
        }
    }
}

namespace GameJolt.API.Objects
{
    public class User
    {
        public string Name { get; private set; }
        public string Token { get; private set; }
        public Sprite Avatar { get; private set; }

        public User(string name, string token) { Name = name; Token = token; }

        public void DownloadAvatar(Action<bool> callback)
        {
            // No image is downloaded: the avatar is a blank sprite named after the user, and the
            // callback runs at once with true. The real API fetches the picture over the network
            // and answers later.
            Avatar = new Sprite { name = Name };
            callback(true);
        }

        public void SignOut() { MonoSingleton<Manager>.Instance.CurrentUser = null; }
    }

    public class Trophy
    {
        public int ID;
        public bool Unlocked;
    }
}

namespace GameJolt.API
{
    public class Manager : MonoSingleton<Manager>
    {
        public User CurrentUser { get; set; }
    }

    public static class Trophies
    {
        public static void Get(int id, Action<Trophy> callback)
        {
            User user = MonoSingleton<Manager>.Instance.CurrentUser;
            // The answer comes at once from the in-memory set, with no request. The real API asks
            // the Game Jolt server and calls back later.
            callback(user == null ? null : new Trophy { ID = id, Unlocked = Service.Held(user).Contains(id) });
        }

        /// <summary>A trophy the user did not hold is unlocked and its toast queued.</summary>
        public static void Unlock(int id, Action<bool> callback)
        {
            User user = MonoSingleton<Manager>.Instance.CurrentUser;
            bool unlocked = user != null && Service.Held(user).Add(id);
            if (unlocked) MonoSingleton<GameJolt.UI.Manager>.Instance.QueueNotification("Trophy unlocked: " + id);
            callback(unlocked);
        }
    }

    public static class Scores
    {
        public static void Add(int score, string text, int tableID, string extraData, Action<bool> callback)
        {
            User user = MonoSingleton<Manager>.Instance.CurrentUser;
            if (user != null)
            {
                if (!Service.scores.ContainsKey(tableID)) Service.scores[tableID] = new List<string>();
                Service.scores[tableID].Add(user.Name + ": " + text);
            }
            callback(user != null);
        }
    }
}

namespace GameJolt.UI
{
    public class Manager : MonoSingleton<Manager>
    {
        public SignInWindow signInWindow;
        public TrophiesWindow trophiesWindow;
        public LeaderboardsWindow leaderboardsWindow;
        public readonly List<string> notifications = new List<string>();

        void Awake()
        {
            signInWindow = Window<SignInWindow>("SignInWindow");
            trophiesWindow = Window<TrophiesWindow>("TrophiesWindow");
            leaderboardsWindow = Window<LeaderboardsWindow>("LeaderboardsWindow");
        }

        T Window<T>(string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.parent = transform;
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        public void ShowSignIn(Action<bool> callback) { signInWindow.Show(callback); }
        public void ShowTrophies() { trophiesWindow.gameObject.SetActive(true); }
        public void ShowLeaderboards() { leaderboardsWindow.gameObject.SetActive(true); }
        public void QueueNotification(string text) { notifications.Add(text); }
        /// <summary>
        /// The image is dropped and only the text is queued. The real manager shows the image with
        /// the notification.
        /// </summary>
        public void QueueNotification(string text, Sprite image) { notifications.Add(text); }
    }
}

namespace GameJolt.UI.Controllers
{
    public class TrophiesWindow : MonoBehaviour
    {
        public void Dismiss(bool success) { gameObject.SetActive(false); }
    }

    public class LeaderboardsWindow : MonoBehaviour
    {
        public void Dismiss(bool success) { gameObject.SetActive(false); }
    }

    public class SignInWindow : MonoBehaviour
    {
        /// <summary>What the user typed.</summary>
        public string userName = "", token = "";
        Action<bool> onShown;

        internal void Show(Action<bool> callback)
        {
            onShown = callback;
            gameObject.SetActive(true);
        }

        /// <summary>An empty field answers with an error and stays open; else signs in, closes and answers the window's caller.</summary>
        public void Submit(Action<bool> callback)
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(token))
            {
                callback(true);
                return;
            }
            MonoSingleton<GameJolt.API.Manager>.Instance.CurrentUser = new User(userName, token);
            callback(false);
            Close(true);
        }

        public void Dismiss(bool success) { Close(false); }

        void Close(bool signedIn)
        {
            gameObject.SetActive(false);
            Action<bool> answer = onShown;
            onShown = null;
            answer?.Invoke(signedIn);
        }
    }
}
