/*
 * Stores one object per type as an AES-encrypted JSON file under persistentDataPath/UserData, and
 * keeps an in-memory copy keyed by type name. Save writes the file first and then updates the
 * cache. Load prefers the cache and falls back to the file. Clean removes both. The file name and
 * the cache key both come from typeof(T).Name, so two types with the same short name in different
 * namespaces share one file and one cache slot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FensaBex.Common;
using Newtonsoft.Json;
using UnityEngine;
using uFrame.Kernel;


namespace TaldeTec
{
    public class PersistenceService : SystemService
    {
        /// <summary>
        /// This folder is created in Setup, so Save before Setup fails when the folder does not yet
        /// exist.
        /// </summary>
        private readonly string persistencePath = Path.Combine(Application.persistentDataPath, "UserData");
        /// <summary>
        /// Holds the last object saved per type name, as the same reference that was passed to
        /// Save.
        /// </summary>
        private readonly Dictionary<string, object> cache = new Dictionary<string, object>();

        public override void Setup()
        {
            base.Setup();
            Directory.CreateDirectory(persistencePath);
        }
        
        public void Save<T>(T data) where T:new()
        {
            var json = JsonConvert.SerializeObject(data);

            // For example, Save of a type named Profile writes UserData/Profile.json.
            string filePath = string.Format("{0}/{1}.{2}", this.persistencePath, typeof(T).Name,
                "json");

            json = EncryptHelper.AesEccryptStr(json);
            // The file is overwritten each time, and a write exception leaves the cache untouched
            // because the cache update comes after it.
            File.WriteAllText(filePath,  json);

            var name = typeof(T).Name;
            // Later Loads of this type return this exact object, so changes made to it after
            // saving are visible without another Save.
            cache[name] = data;
        }

        public T Load<T>() where T:new()
        {
           var name = typeof(T).Name;
            // Only Save fills the cache, so an object read from disk is parsed again on every
            // Load.
            if (cache.ContainsKey(name))
            {
                return (T) cache[name];
            }

            string filePath = string.Format("{0}/{1}.{2}", this.persistencePath, typeof(T).Name,
                "json");

            if (!File.Exists(filePath))
            {
                // A missing file gives a fresh default instance instead of null.
                return new T();
            }

            var json = File.ReadAllText(filePath);
            if (string.IsNullOrEmpty(json))
            {
                // An empty file is treated the same as a missing one.
                return new T();
            }
            json = EncryptHelper.AesDecryptStr(json);
            T result = default(T);
           
            try
            {
                // A deserialization failure is logged, and the method then returns default(T),
                // which is null for reference types, unlike the missing-file case.
                result = JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception e)
            {
               Debug.LogError(e);
            }
            return result;
        }
        
        /// <summary>
        /// Clearing both the cache and the file makes the next Load return new T().
        /// </summary>
        public void Clean<T>() where T:new()
        {
            var name = typeof(T).Name;
            if (cache.ContainsKey(name))
            {
                cache.Remove(name);
            }

            string filePath = string.Format("{0}/{1}.{2}", this.persistencePath, typeof(T).Name,
                "json");
            if (File.Exists(filePath))
            {
               File.Delete(filePath);
            }
        }
    }
}
