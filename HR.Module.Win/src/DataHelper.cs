/*
 * Wraps an ObjectSpace supplied by the caller and looks up Yuangong objects through it, either all
 * of them or those of a single Bumen.
 */
using System;
using HR.Module;



using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;


using DevExpress.Xpo.DB;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;


using System.Collections.Generic;


using HR.Module.Renshi;
using HR.Module.Info;
using HR.Module.Kaoqin;

namespace HR.Module.Win
{
    public class DataHelper
    {
        /// <summary>
        /// Supplied by the caller; DataHelper only reads through it and never disposes it.
        /// </summary>
        ObjectSpace os;

        public DataHelper(ObjectSpace os) 
        {
            this.os = os;
        }

        /// <summary>
        /// Passing the same Guid as bumenId and totalBumenId returns every Yuangong, because
        /// GetObjects with null criteria applies no filter. Otherwise the Bumen is loaded by key
        /// and its Yuangongs collection is returned; an unknown key returns null, so callers must
        /// check for it.
        /// </summary>
        public IList<Yuangong> GetYuangongByBumen(Guid bumenId,Guid totalBumenId)
        {
            IList<Yuangong> rt = null;

            //获取所有的员工            
            if (bumenId == totalBumenId)
            {
                rt = os.GetObjects<Yuangong>(null);
            }
            else
            {
                Bumen bm = os.GetObjectByKey<Bumen>(bumenId);
                if (bm != null)
                {
                    rt = bm.Yuangongs;
                }                
            }

            return rt;
        }
    }
}
