/*
 * Provides generic NHibernate data access for one entity type. Each instance starts on
 * NHibernateHelper's current session, so providers share a session and its first-level cache. That
 * session belongs to the web request, or is a single shared one outside a request. Reads use this
 * session, often after flushing and clearing it, or a separate short-lived session that is closed
 * before the method returns, which leaves the results detached. Writes run inside a transaction
 * and raise BeforeCommit just before committing.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using System.Reflection;
using NHibernate.Criterion;
using NHibernate.Transform;
using Ixvoto.Trace;
using NHibernate.Cfg;
using Ixvoto.Common;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Persistence.NH
{
    public class NHibernateProvider<T> : IDisposable
    {
        private ISession _session;

        /// <summary>
        /// Handlers run inside the open transaction after the entity has been attached. An
        /// exception from a handler rolls back the save.
        /// </summary>
        public event EventHandler<BeforeCommitEventArgs> BeforeCommit;

        /// <summary>
        /// If another session is assigned here, Dispose closes it, because it is no longer the
        /// shared current session.
        /// </summary>
        public ISession Session
        {
            get { return _session; }
            set { _session = value; }
        }

        public NHibernateProvider()
        {
            Session = NHibernateHelper.GetCurrentSession();
        }

        public T LoadById(int id)
        {
            // Load may return an uninitialised proxy; a missing row surfaces as an exception when
            // the proxy is first used.
            return Session.Load<T>(id);
            
        }

        public T LoadById(string id)
        {
            return Session.Load<T>(id);
        }

        public void RefreshItem(object theItem)
        {
            try
            {
            // If the row no longer exists, the exception is swallowed and the item keeps its
            // in-memory state.
            Session.Refresh(theItem);
            }
            catch (UnresolvableObjectException)
            {
            }

        }

        public void RefreshSessionAndItem(object theItem)
        {
            try
            {
                // Pending changes are written first, then the whole session cache is emptied,
                // which detaches every other entity loaded through this session, and finally
                // theItem is re-read.
                Session.Flush();
                Session.Clear();
                Session.Refresh(theItem);
            }
            catch (UnresolvableObjectException)
            {
            }

        }

        /// <summary>
        /// Get returns null for an unknown ID without throwing. defaultValue is
        /// returned in that case.
        /// </summary>
        public T GetItemById(int id, T defaultValue)
        {
          
            try
            {
                // Get queries immediately instead of returning a proxy, so a missing id yields
                // null and then defaultValue.
                T result = Session.Get<T>(id);
                return result == null ? defaultValue : result;
            }
            catch(ObjectNotFoundException)
            {
                return defaultValue;
            }
        }

        public T GetItemById(string id, T defaultValue)
        {

            try
            {
                T result = Session.Get<T>(id);
                return result == null ? defaultValue : result;
            }
            catch (ObjectNotFoundException)
            {
                return defaultValue;
            }
        }


        public IList<T> LoadAll()
        {
            // Flushing before clearing keeps pending changes from being discarded, so the list
            // reflects the database.
            Session.Flush();
            Session.Clear();
            return LoadAll(string.Empty, true);
        }

        public IList<T> LoadAll(string associationPath, bool lazy)
        {
            ICriteria criteria = Session.CreateCriteria(typeof(T));

            if (lazy)
            {
                 // Associations stay lazy and load on first access through this session.
                 return criteria.List<T>();        
            }
            else
            {
                // An eager join repeats the root for each child row; for example, a network with 3
                // devices comes back as 3 rows. The transformer collapses these to distinct root
                // entities.
                return criteria.SetFetchMode(associationPath, FetchMode.Eager).
                    SetResultTransformer(new DistinctRootEntityResultTransformer()).List<T>();
            }
            

        }

        public IList<T> LoadAllInSeparatedSession()
        {
            return LoadAllInSeparatedSession(string.Empty, string.Empty);
        }

        public IList<T> LoadAllInSeparatedSession(string associationPathLevel1, string associationPathLevel2)
        {
            // This session is closed before returning, so any association not fetched here cannot
            // load later.
            ISession eagerSession = NHibernateHelper.GetSeparatedSession();

            DetachedCriteria criteria;
            // The second path only selects the transformer; it is not added to the query.
            if (!string.IsNullOrEmpty(associationPathLevel2))
            {
                // The networks are joined with their devices; NetworkResultTransformer then removes
                // duplicates from the joined rows. NHibernate 5 joins at most one bag per query, so
                // the devices' resources, logical devices and logical resources (mapped non-lazy)
                // load with the devices instead of being joined too.
                criteria = DetachedCriteria.For(typeof(T)).SetFetchMode(associationPathLevel1, FetchMode.Eager).
                                                           SetResultTransformer(new NetworkResultTransformer());
            
            }
            else
            {
                criteria = DetachedCriteria.For(typeof(T)).SetFetchMode(associationPathLevel1, FetchMode.Eager).
                                                           SetResultTransformer(new DistinctRootEntityResultTransformer());
            }
            
            IList<T> result = criteria.GetExecutableCriteria(eagerSession).List<T>();
            NHibernateHelper.CloseSeparatedSession(eagerSession);
            return result;

        }

        public IList<T> LoadBy(string hql)
        {
            // The flush happens before the clear so pending changes reach the database before the
            // HQL runs.
            Session.Flush();
            Session.Clear();
            Tracer.Trace(TraceLevel.Verbose, ">>> LoadBy --> hql): " + hql);
            return Session.CreateQuery(hql).List<T>();
        }

        public IList<T> LoadHQLNetworks(string query)
        {
            
            // Uses its own session, so the results are detached and independent of the shared
            // session.
            ISession eagerSession = NHibernateHelper.GetSeparatedSession();
            IList<T> result =  eagerSession.CreateQuery(query).List<T>();
            NHibernateHelper.CloseSeparatedSession(eagerSession);           

            return result;
        }
        
        public void Save(T value)
        {
            ITransaction transaction = Session.BeginTransaction();
            try
            {
                // SaveOrUpdate inserts or updates depending on the entity's identifier.
                Session.SaveOrUpdate(value);
                OnBeforeCommit(value);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                 transaction.Rollback();
                // After the rollback, the shared session is cleared so that entities left over
                // from the failed change are not flushed by a later call.
                Session.Clear();
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        public void SaveNew(T value)
        {
            ITransaction transaction = Session.BeginTransaction();
            try
            {
                Session.Save(value);
                OnBeforeCommit(value);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Unlike Save, this does not clear the session, so the entity stays attached after
                // the rollback.
                transaction.Rollback();
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        
        private void OnBeforeCommit(T value)
        {
            // Copying the delegate first means a handler removed between the check and the call is
            // not invoked on null.
            var handler = BeforeCommit;
            if (handler != null) handler(this, new BeforeCommitEventArgs(value));
        }

        public void Delete(T value)
        {
            // No transaction is opened here; the flush sends the delete to the database at once.
            Session.Delete(value);
            Session.Flush();
        }

        /// <summary>
        /// Closes the session this instance holds, unless it is the shared current session (the
        /// request's, or the one outside a request), which stays open for the other providers.
        /// </summary>
        public void Dispose()
        {
            if (NHibernateHelper.IsCurrentSession(Session)) return;
            Session.Close();
            Session.Dispose();
        }


        #region Evicts

        public void Evict(Resource resource)
        {
            // Removes the resource from the session cache, so later reads load it again and
            // changes to the evicted instance are not flushed.
            Session.Evict(resource);
        }

        #endregion Evicts

    }
}
