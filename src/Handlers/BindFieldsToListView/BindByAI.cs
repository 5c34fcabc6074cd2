/*
 * Decides which vars.fields entries are shown as columns for the current vars.Records. A first
 * pass collects each FlatRecord property name that has a non-empty value in some record or appears
 * in vars.defaultColumnList. A second pass hides fields outside that set. Inside it, a field is
 * shown if it is in defaultColumnList while vars.columnNamewidthDic is empty; otherwise it is
 * shown if it is a key of columnNamewidthDic.
 */
using CbManager7.Define;
using CbManager7.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Windows.Forms;
using static System.Windows.Forms.ListView;

namespace CbManager7.Handlers.BindFieldsToListView
{
    public class BindByAI : iBind
    {

        public void setBindField()
        {
            // 使用HashSet提高查找性能
            var recsKey = new HashSet<string>();
            vars.Records.ForEach(r =>
            {
                // 获取所有属性
                var prop = typeof(FlatRecord).GetProperties();
                foreach (var p in prop)
                {
                    if (recsKey.Contains(p.Name))
                    {
                        continue;
                    }
                    if (r.getValueString(p.Name) != "" || vars.defaultColumnList.Contains(p.Name))
                    {
                        recsKey.Add(p.Name);
                    }
                }
            });
            vars.fields.ForEach(f =>
            {
                // 设置字段显示状态
                if (recsKey.Contains(f.name))
                {
                    // Example: with an empty columnNamewidthDic, a collected field outside
                    // defaultColumnList misses the empty dictionary and is hidden.
                    if (vars.columnNamewidthDic.Count == 0 && vars.defaultColumnList.Contains(f.name))
                    {
                        f.showable = true;
                    }
                    else
                    {
                        if (vars.columnNamewidthDic.Keys.Contains(f.name))
                            f.showable = true;
                        else
                            f.showable = false;
                    }

                }
                else
                {
                    f.showable = false;
                }
            });
        }
    }

}
