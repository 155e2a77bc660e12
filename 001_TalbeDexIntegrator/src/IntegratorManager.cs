/*
 * Process-wide singleton that creates integrators on demand and caches one per IntegratorEnum key.
 * The first SITEF request builds a SitefIntegrator with a CliSiTefReplay if sitef-replay.log
 * exists in the working directory, or with null otherwise, and later requests return the cached
 * instance. A key with no case throws InvalidOperationException.
 */
using System.Collections.Generic;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.DalsaTra;
using System;

namespace TalbeDex.Integrator
{
    public class IntegratorManager
    {
        private static volatile IntegratorManager _instance;
        private static object syncRoot = new Object();

        public static IntegratorManager Instance
        {
            get
            {
                // Double-checked locking: because _instance is volatile, the unlocked first check
                // sees only a fully constructed object.
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_instance == null)
                            _instance = new IntegratorManager();
                    }
                }

                return _instance;
            }
        }

        private Dictionary<IntegratorEnum, IIntegrator> integratorPool = new Dictionary<IntegratorEnum, IIntegrator>();
        private IntegratorManager()
        {
        }

        public IIntegrator GetIntegrator(IntegratorEnum key)
        {
            if (!integratorPool.ContainsKey(key))
            {
                switch (key)
                {
                    case IntegratorEnum.SITEF:
                        integratorPool.Add(key, System.IO.File.Exists("sitef-replay.log") ? new SitefIntegrator(new CliSiTefReplay(), null) : new SitefIntegrator(null, null));
                        break;
                }
            }

            IIntegrator integrator;
            if (!integratorPool.TryGetValue(key, out integrator))
                throw new System.InvalidOperationException();

            return integrator;
        }
    }
}
