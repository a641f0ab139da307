// Stand-in for EasyStorage, the save-device library, which no registry serves. A save device is a
// folder per container under the user's local application data folder (XDG_DATA_HOME here), with
// a file per name. There is no device selector to show: the disk is selected on the next update.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public delegate void FileAction(Stream stream);

    public enum Language
    {
        English
    }

    public enum SaveDeviceEventResponse
    {
        Force
    }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response;
    }

    public static class EasyStorageSettings
    {
        public static Language[] SupportedLanguages;

        public static void SetSupportedLanguages(params Language[] languages)
        {
            SupportedLanguages = languages;
        }
    }

    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        bool FileExists(string containerName, string fileName);
        void Load(string containerName, string fileName, FileAction loadAction);
        void SaveAsync(string containerName, string fileName, FileAction saveAction);
    }

    public abstract class SaveDevice : IGameComponent, IUpdateable, IAsyncSaveDevice
    {
        bool promptForDevice;
        bool isReady;

        public event EventHandler DeviceSelected;
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
        public event EventHandler<EventArgs> EnabledChanged;
        public event EventHandler<EventArgs> UpdateOrderChanged;

        public bool IsReady
        {
            get { return isReady; }
        }

        public bool Enabled
        {
            get { return true; }
        }

        public int UpdateOrder
        {
            get { return 0; }
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Does not block: the disk is selected on the next Update, which raises DeviceSelected.
        /// </summary>
        public void PromptForDevice()
        {
            promptForDevice = true;
        }

        public void Update(GameTime gameTime)
        {
            if (promptForDevice)
            {
                promptForDevice = false;
                isReady = true;
                if (DeviceSelected != null)
                {
                    DeviceSelected(this, EventArgs.Empty);
                }
            }
        }

        static string GetPath(string containerName, string fileName)
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return Path.Combine(root, containerName, fileName);
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(GetPath(containerName, fileName));
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (FileStream stream = File.OpenRead(GetPath(containerName, fileName)))
            {
                loadAction(stream);
            }
        }

        /// <summary>
        /// Writes the file before it returns, so a save is on disk once the call is done.
        /// </summary>
        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            string path = GetPath(containerName, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
            {
                saveAction(stream);
            }
        }
    }

    public class PlayerSaveDevice : SaveDevice
    {
        public PlayerIndex Player;

        public PlayerSaveDevice(PlayerIndex player)
        {
            Player = player;
        }
    }
}
