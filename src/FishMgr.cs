/*
 * Spawns and tracks the fish, boss fish and boxes that cross the play area, and animates a caught
 * fish into the boat. Init stores the resource loader, builds the timed creators and reads the
 * current level's map row, which RandomFishId later uses to pick weighted fish ids. InitPool must
 * already have registered the "Fish", "BossFish" and "Box" pools, whose names the entity
 * constructors receive. Every entity made here goes into m_Items, and fish also go into m_Fishs;
 * RemoveEntity or NewGame take them out again. Tick only forwards the frame time to the creators.
 */
using System;
using Qarth;
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class FishMgr : TMonoSingleton<FishMgr>
    {
        public Transform trsFishRoot;
        /// <summary>
        /// Boss fish are added here too, and every entry of m_Fishs is also in m_Items, so removal
        /// has to go through RemoveEntity to keep the two lists in step.
        /// </summary>
        private List<Fish>              m_Fishs = new List<Fish>();
        private List<EntityInWater>     m_Items = new List<EntityInWater>();
        private List<TimeCreater> m_Creaters;

        private ResLoader m_ResLoader;
        //current map data
        private TDMap m_MapData;

        public List<Fish> Fishs
        {
            get { return m_Fishs; }
        }

        public TDMap CurMapData
        {
            get {
                return m_MapData;
            }
        }

        public void Init(ResLoader loader)
        {
            m_ResLoader = loader;
            InitCreater();
            // Calling the handler directly loads the map row at once, so RandomFishId has data
            // before the first level-up event arrives.
            OnLevelUp(0);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnLevelUp, OnLevelUp);
        }

        public void InitPool(ResLoader loader)
        {

            var fishPrefab = loader.LoadSync("Fish") as GameObject;
            // The pool keys match the names later passed to the Fish, BossFish and Box
            // constructors.
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("Fish", fishPrefab, 800, 200);

            var bossFishPrefab = loader.LoadSync("BossFish") as GameObject;
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("BossFish", bossFishPrefab, 2, 1);

            var boxPrefab = loader.LoadSync("Box") as GameObject;
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("Box", boxPrefab, 2, 1);
        }

        private void OnLevelUp(int key, params object[] param)
        {
            // The event arguments are ignored; the level is always re-read from the saved game
            // data.
            m_MapData = TDMapTable.GetData(DataClassHandler<GameData>.data.nowLevel);
        }

        void InitCreater()
        {
            m_Creaters = new List<TimeCreater>();
            m_Creaters.Add(new SingleFishCreater(0.5f));
            m_Creaters.Add(new FishGroupCreater(15f));
            m_Creaters.Add(new BossFishCreater(43.1f));
            m_Creaters.Add(new BoxCreater(30f));
        }

        public void NewGame()
        {
            m_Creaters.Clear();
            // Every fish is also in m_Items, so destroying that list covers all entities; both
            // lists are then cleared in one step rather than through RemoveEntity, and the
            // creators are rebuilt from scratch.
            for (var i = m_Items.Count-1; i >= 0; i--) {
                EntityBase.DestroySelf(m_Items[i]);
            }
            m_Fishs.Clear();
            m_Items.Clear();
            InitCreater();
        }

        public Fish CreateFish(int id, Vector3 pos, Vector3 endpos)
        {
            var f = new Fish(m_ResLoader, "Fish" , id, pos, endpos);
            m_Fishs.Add(f);
            m_Items.Add(f);
            return f;
        }


        public Vector3 GetScreenEdge(float widthOffset, float heightOffset)
        {
            var v1 = TMonoSingleton<GameCamMgr>.S.gameplayCamera.ScreenToWorldPoint(new Vector3(widthOffset, heightOffset, 0));
            v1.z = 0;
            return v1;
        }

        /// <summary>
        /// Returns a start and end point for a straight crossing: location 0 runs from y 7.2 down
        /// to y -17.2, 1 from y -7.2 up to 17.2, 2 from x -3.5 to 13.5 and 3 from x 3.5 to -13.5,
        /// with the other coordinate random within ±3.5 or ±7.2. The extra 10 units carry the
        /// entity well past the far side. Any other location leaves both points at the origin.
        /// </summary>
        Vector3[] RandomPosByLocation(int location)
        {
            float offset = 10f;
            Vector3 vStart = Vector3.zero,
                vEnd = Vector3.zero;
            if (location == 0) {
                vStart.y = 7.2f;
                vStart.x = RandomHelper.Range(-3.5f, 3.5f);
                vEnd.y = -(7.2f + offset);
                vEnd.x = RandomHelper.Range(-3.5f, 3.5f);
            } else if (location == 1) {
                vStart.y = -7.2f;
                vStart.x = RandomHelper.Range(-3.5f, 3.5f);
                vEnd.y = 7.2f + offset;
                vEnd.x = RandomHelper.Range(-3.5f, 3.5f);
            } else if (location == 2) {
                vStart.x = -3.5f;
                vStart.y = RandomHelper.Range(-7.2f, 7.2f);
                vEnd.x = 3.5f + offset;
                vEnd.y = RandomHelper.Range(-7.2f, 7.2f);
            } else if (location == 3) {
                vStart.x = 3.5f;
                vStart.y = RandomHelper.Range(-7.2f, 7.2f);
                vEnd.x = -3.5f - offset;
                vEnd.y = RandomHelper.Range(-7.2f, 7.2f);
            }
            return new Vector3[] { vStart, vEnd };
        }

        public void CreateFishByLocation(int id, int location)
        {
            // A negative id is what RandomFishId returns when no map data is loaded, so such a
            // call spawns nothing.
            if (id < 0) {
                return;
            }
            var v = RandomPosByLocation(location);
            CreateFish(id, v[0], v[1]);
        }

        public void CreateFishGroup()
        {
            // All 100 fish use id 1. Each start point is startCenter plus a rotated random offset,
            // and each end point is the mirrored point (7, 10) plus the same offset, so every fish
            // travels the same vector (14, 20) and the group keeps its shape.
            var startCenter = new Vector3(-7f, -10f, 0);
            var dir = (startCenter * -1 - startCenter).normalized;
            var baseAngle = 45;
            var angle = Vector3.Angle(dir, Vector3.zero);
            var q = Quaternion.Euler(new Vector3(0, 0, baseAngle + angle));
            for (var i = 0; i < 100; i++)
            {
                var offsetY = RandomHelper.Range(-3.3f, 3.3f);
                var offsetX = RandomHelper.Range(-0.8f, 0.8f);
                var pointOffset = new Vector3(offsetX, offsetY, 0);
                pointOffset = q * pointOffset;
                CreateFish(1, startCenter + pointOffset, startCenter * -1 + pointOffset);
            }
        }

        public BossFish CreateBossFish(Vector3 pos, Vector3 dir)
        {
            // The boss id is read from the map table for the current level rather than from
            // m_MapData; an id of 0 or less spawns nothing and returns null.
            var fishId = TDMapTable.GetData(DataClassHandler<GameData>.data.nowLevel).fishBoss;
            if (fishId > 0) {
                var tmp = new BossFish(m_ResLoader, "BossFish", fishId, pos, dir);
                m_Fishs.Add(tmp);
                m_Items.Add(tmp);
                return tmp;
            }
            return null;
        }

        public void CreateBossFish()
        {
            // Boss fish and boxes always use location 0, entering at the top and leaving downward.
            var v = RandomPosByLocation(0);
            CreateBossFish(v[0], v[1]);
        }

        public void CreateBox()
        {
            var v = RandomPosByLocation(0);
            var start = v[0];
            var end = v[1];
            // Boxes get id 3 and go only into m_Items, not m_Fishs.
            var box = new Box(m_ResLoader, "Box", 3, start, end);
            m_Items.Add(box);
        }

        public void GetFish(Fish fish, bool needface = true, float time = 0.6f)
        {
            // The catch is recorded in the saved fish data before the animation starts, so it is
            // counted even though the entity is removed only when the move tween finishes.
            DataClassHandler<GameData>.data.fishData.CatchFish(fish.GetID());

            var fishpos = fish.modelCtrl.TrsModel.position;
            var boatpos = TMonoSingleton<BoatMgr>.S.GetTank();
            var dirToBoat = boatpos - fishpos;
            if (needface) {
                var tmpFishModel = fish.modelCtrl as FishModel;
                tmpFishModel.modelRenderer.FaceToDir(dirToBoat);
            }

            // Over the given time the model shrinks to zero width and 0.3 height while it moves to
            // the boat's tank position; only the move tween carries the completion callback.
            fish.modelCtrl.TrsModel.DOScaleX(0, time).SetEase(Ease.InCirc);
            fish.modelCtrl.TrsModel.DOScaleY(0.3f, time).SetEase(Ease.InCirc);
            fish.modelCtrl.TrsModel.DOMove(boatpos, time).OnComplete(() =>
            {
                TMonoSingleton<BoatMgr>.S.ShowGetFishAnim();
                // The 1 sent with OnCatch is the amount TaskHandler_CheckCatch adds to catch
                // tasks.
                TSingleton<EventSystem>.S.Send(EventID.OnCatch, 1);
                RemoveEntity(fish);
            });
        }

        /// <summary>
        /// Destroys the entity and drops it from m_Items, and also from m_Fishs when it is a Fish.
        /// </summary>
        public void RemoveEntity<T>(T entity) where T : EntityInWater
        {
            EntityBase.DestroySelf(entity);
            if (entity is Fish) {
                m_Fishs.Remove(entity as Fish);
            }
            m_Items.Remove(entity);
            entity = null;
        }

        public void Tick(float dt)
        {
            m_Creaters.ForEach(p => p.Tick(dt));
        }

        public int RandomFishId()
        {
            // -1 signals that no map row is loaded; CreateFishByLocation treats negative ids as
            // nothing to spawn.
            if (m_MapData == null) {
                Log.e("map data not ready");
                return -1;
            }
            // fishId and fishRate are parsed into lists matched by index; the rate list is turned
            // into running totals in place while it is scanned.
            var fishs = Helper.String2ListInt(m_MapData.fishId);
            var fishRates = Helper.String2ListInt(m_MapData.fishRate);

            // r runs from 1 to 100. Rates are compared as running totals: entry j matches when
            // r is above the total of the rates before it and at most that total plus rate[j].
            // For example, with rates 30,70, r=50 picks index 1. When nothing matches, index 0 is
            // used.
            var r = RandomHelper.Range(1, 101);
            int i = 0;
            for (var j = 0; j < fishRates.Count; j++) {
                if (j == 0) {
                    if (r < fishRates[0]) {
                        i = j;
                        break;
                    }
                    continue;
                }
                if (r > fishRates[j - 1] && r <= (fishRates[j] + fishRates[j - 1])) {
                    i = j;
                    break;
                }
                fishRates[j] += fishRates[j - 1];
            }
            return fishs[i];
        }
    }
}
