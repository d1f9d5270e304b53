/*
 * Stores a folder path and a serialized list of scene entries, each pairing a name with a flag, as
 * a Unity asset; InfoSort reorders that list by name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Events;


public class SceneData : ScriptableObject
{
    [SerializeField]
    public string folderpath;
    [SerializeField]
    private List<SceneInfo> sceneinfos = new List<SceneInfo>();
    public List<SceneInfo> SceneInfos { get { return sceneinfos; } }

    [Serializable]
    public class SceneInfo
    {
        public string name;
        public bool iseneble;
        public SceneInfo(string _name,bool _iseneble)
        {
            name = _name;
            iseneble = _iseneble;
        }


    }
    public void InfoSort()
    {
        if(sceneinfos.Count >0){
        // Assigns a new list, so any list reference taken earlier from SceneInfos keeps the old
        // order; OrderBy is stable, so duplicate names keep their relative order.
        sceneinfos = sceneinfos.OrderBy(info => info.name).ToList();
        }
    }
}
