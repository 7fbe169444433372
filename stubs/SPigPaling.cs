// Stand-in for the remote WCF pen service (PigPaling.SPigPaling), which cannot be had here: a
// small working replacement that keeps pen houses and pens in memory for the life of the process,
// seeded below with two departments and the shared system-default pens of department 0.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PigPaling.SPigPaling
{
    public class CmbClass
    {
        public int ID { get; set; }
        public string name { get; set; }
        public int DeptID { get; set; }
    }

    public class V_PigPaling
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string PigstyNumber { get; set; }
        public int StyID { get; set; }
        public int DeptID { get; set; }
    }

    public class SPigPalingClient
    {
        static readonly object Lock = new object();
        static readonly List<CmbClass> Pigsties = new List<CmbClass>
        {
            new CmbClass { ID = 1, name = "一号猪舍", DeptID = 1 },
            new CmbClass { ID = 2, name = "二号猪舍", DeptID = 1 },
            new CmbClass { ID = 3, name = "三号猪舍", DeptID = 2 },
        };
        static readonly List<V_PigPaling> Pens = new List<V_PigPaling>();
        static int _nextID = 1;

        static SPigPalingClient()
        {
            Add("隔离栏", 0, 0);
            Add("病猪栏", 0, 0);
            for (int i = 1; i <= 12; i++) Add("1-" + i.ToString("00") + "栏", i % 2 == 1 ? 1 : 2, 1);
            for (int i = 1; i <= 3; i++) Add("3-" + i.ToString("00") + "栏", 3, 2);
        }

        static V_PigPaling Add(string name, int styID, int deptID)
        {
            V_PigPaling pen = new V_PigPaling { ID = _nextID++, Name = name, StyID = styID, DeptID = deptID };
            Pens.Add(pen);
            return pen;
        }

        static CmbClass Pigsty(int deptID, int styID)
        {
            return Pigsties.FirstOrDefault(s => s.DeptID == deptID && s.ID == styID);
        }

        public CmbClass[] getPigCmb(int deptID)
        {
            lock (Lock) return Pigsties.Where(s => s.DeptID == deptID).Select(s => new CmbClass { ID = s.ID, name = s.name, DeptID = s.DeptID }).ToArray();
        }

        /// <summary>
        /// The department's and the system-default pens, in ID order, of the pen houses in
        /// pigstiesIDs ("1, 2"; empty for all) whose name contains keyName. The third argument is
        /// not used by this replacement.
        /// </summary>
        static List<V_PigPaling> Find(int deptID, string pigstiesIDs, string keyName)
        {
            List<int> styIDs = (pigstiesIDs ?? "").Split(',').Where(s => s.Trim() != "").Select(s => int.Parse(s)).ToList();
            return Pens.Where(p => (p.DeptID == deptID || p.DeptID == 0)
                && (styIDs.Count == 0 || styIDs.Contains(p.StyID))
                && (string.IsNullOrEmpty(keyName) || p.Name.Contains(keyName))).ToList();
        }

        public int getCount(int deptID, string pigstiesIDs, string other, string keyName)
        {
            lock (Lock) return Find(deptID, pigstiesIDs, keyName).Count;
        }

        public V_PigPaling[] getPigPaling(int deptID, string pigstiesIDs, string other, string keyName, int pageSize, int index)
        {
            lock (Lock)
            {
                IEnumerable<V_PigPaling> pens = Find(deptID, pigstiesIDs, keyName);
                if (pageSize > 0) pens = pens.Skip((index - 1) * pageSize).Take(pageSize);
                return pens.Select(p =>
                {
                    CmbClass sty = Pigsty(p.DeptID, p.StyID);
                    return new V_PigPaling { ID = p.ID, Name = p.Name, StyID = p.StyID, DeptID = p.DeptID, PigstyNumber = sty == null ? "" : sty.name };
                }).ToArray();
            }
        }

        /// <summary>Deletes the pens whose IDs are in the comma list, such as "0,5,7".</summary>
        public bool delPigPaling(string ids)
        {
            lock (Lock)
            {
                List<int> list = ids.Split(',').Select(s => int.Parse(s)).ToList();
                Pens.RemoveAll(p => list.Contains(p.ID));
                return true;
            }
        }

        public void addPigPaling(V_PigPaling pen)
        {
            lock (Lock)
            {
                Check(pen);
                Add(pen.Name.Trim(), pen.StyID, pen.DeptID);
            }
        }

        public void updatePigPaling(V_PigPaling pen)
        {
            lock (Lock)
            {
                Check(pen);
                V_PigPaling old = Pens.FirstOrDefault(p => p.ID == pen.ID && p.DeptID == pen.DeptID);
                if (old == null) throw new Exception("猪栏不存在或不属于本部门");
                old.Name = pen.Name.Trim();
                old.StyID = pen.StyID;
            }
        }

        static void Check(V_PigPaling pen)
        {
            if (string.IsNullOrEmpty(pen.Name) || pen.Name.Trim() == "") throw new Exception("名称不能为空");
            if (Pigsty(pen.DeptID, pen.StyID) == null) throw new Exception("请选择本部门的猪舍");
        }

        /// <summary>Two-column import: updates the department's pen with that ID, else adds a pen with no pen house.</summary>
        public string Import(string[] ids, string[] names, int deptID)
        {
            lock (Lock)
            {
                int added = 0, updated = 0;
                for (int i = 0; i < names.Length; i++)
                {
                    if (names[i].Trim() == "") continue;
                    if (Save(ids[i], names[i], 0, deptID)) updated++; else added++;
                }
                return "导入完成：新增" + added + "条，更新" + updated + "条";
            }
        }

        /// <summary>Three-column import (pen ID, name, pen-house name) of the first table.</summary>
        public string ImportExtend(int deptID, DataSet ds)
        {
            lock (Lock)
            {
                int added = 0, updated = 0;
                string errors = "";
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow row = ds.Tables[0].Rows[i];
                    string name = row[1].ToString().Trim(), styName = row[2].ToString().Trim();
                    if (name == "") continue;
                    CmbClass sty = Pigsties.FirstOrDefault(s => s.DeptID == deptID && s.name == styName);
                    if (sty == null) { errors += "第" + (i + 2) + "行猪舍[" + styName + "]不存在;"; continue; }
                    if (Save(row[0].ToString(), name, sty.ID, deptID)) updated++; else added++;
                }
                return "导入完成：新增" + added + "条，更新" + updated + "条" + (errors == "" ? "" : "；" + errors);
            }
        }

        /// <summary>Updates the department's pen with the given ID and returns true; else adds a pen.</summary>
        static bool Save(string id, string name, int styID, int deptID)
        {
            int penID;
            V_PigPaling old = int.TryParse(id.Trim(), out penID) ? Pens.FirstOrDefault(p => p.ID == penID && p.DeptID == deptID) : null;
            if (old != null)
            {
                old.Name = name.Trim();
                if (styID != 0) old.StyID = styID;
                return true;
            }
            Add(name.Trim(), styID, deptID);
            return false;
        }
    }
}
