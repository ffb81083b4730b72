/*
 * Reads and writes configuration rows scoped by workstation, with workstation names stored and
 * compared in lowercase. ApplyWorkstationFilter is the shared extension that lowercases both sides
 * of that comparison; Select, Update and Delete build on it. Each method disposes its context
 * before returning, so results are loaded with ToList first. Update locates the row by all of its
 * old values, so it changes nothing if the row no longer holds what the caller saw.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ValteTra.Core.Configuration;
using Messenger.NetCore.Database;
using Messenger.NetCore.Database.Entities;

#endregion

namespace ValteTra.Core.BusinessLayer
{
    public static class TableConfiguration
    {
        #region Methods

        public static IQueryable<T> ApplyWorkstationFilter<T>(this IQueryable<T> queryable, string workstation) where T : Messenger.NetCore.Database.Entities.Configuration
        {
            // The input is lowered once here and the column is lowered inside the query, so "PC01"
            // matches a stored "pc01"; a null workstation throws at this line.
            var ws = workstation.ToLower();
            return queryable.Where(x => x.Workstation.ToLower() == ws);
        }

        public static IEnumerable<string> DistinctWorkstations()
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Distinct runs over the already loaded list, so enumerating the result after the
                // context is disposed still works.
                return
                    context.Configurations.Select(item => item.Workstation.ToLower())
                        .ToList()
                        .Distinct();
            }
        }

        public static IEnumerable<ConfigurationItem> GetDistinctParameter(string parameter)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // This list holds the lowered workstation of every row, so the Contains test
                // passes for every row with a workstation, and the name comparison decides which
                // rows are returned.
                var workstations = context.Configurations.Select(item => item.Workstation.ToLower())
                        .ToList()
                        .Distinct();

                return context.Configurations.Where(x => workstations.Contains(x.Workstation.ToLower()) && x.Name == parameter)
                    .Select(item => new ConfigurationItem()
                    {
                        Name = item.Name,
                        Value = item.Value,
                        Workstation = item.Workstation.ToLower()
                    })
                    .ToList();
            }
        }

        /// <summary>
        /// The caller's expression is passed on to the query provider, so it may use only members
        /// the provider can translate.
        /// </summary>
        public static IEnumerable<ConfigurationItem> Select(Expression<Func<Messenger.NetCore.Database.Entities.Configuration, bool>> whereExpression)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                return context.Configurations.Where(whereExpression)
                           .Select(item => new ConfigurationItem()
                           {
                               ConfigId = item.Configid,
                               Name = item.Name,
                               Value = item.Value,
                               Datatype = item.Datatype,
                               Workstation = item.Workstation.ToLower()
                           })
                           .ToList();
            }
        }

        public static IEnumerable<ConfigurationItem> Select(string workstation)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // ToList loads the entities first; the projection that follows is lazy but touches
                // only objects already in memory.
                return context.Configurations.ApplyWorkstationFilter(workstation)
                    .ToList()
                    .Select(item =>
                    {
                        return new ConfigurationItem()
                        {
                            ConfigId = item.Configid,
                            Name = item.Name,
                            Value = item.Value,
                            Datatype = item.Datatype,
                            Workstation = item.Workstation.ToLower()
                        };
                    });
            }
        }

        public static IEnumerable<ConfigurationItem> Select(string configName, string workstation) 
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Name is compared as given, while the workstation goes through the lowercase
                // filter.
                return context.Configurations.Where(item => item.Name.Equals(configName))
                    .ApplyWorkstationFilter(workstation)
                    .ToList()
                    .Select(item =>
                    {
                        return new ConfigurationItem()
                        {
                            ConfigId = item.Configid,
                            Name = item.Name,
                            Value = item.Value,
                            Datatype = item.Datatype,
                            Workstation = item.Workstation.ToLower()
                        };
                    });
            }
        }

        public static void Insert(string name, string value, string datatype, string workstation)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                var config = new Messenger.NetCore.Database.Entities.Configuration()
                {
                    Name = name,
                    Value = value,
                    Datatype = datatype,
                    Workstation = workstation.ToLower()
                };

                context.Add(config);
                context.SaveChanges();
            }
        }

        public static void Update(ConfigurationItem newItem, ConfigurationItem oldItem)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Every old field must still match, including the id cast to int, so a row edited
                // elsewhere in the meantime is not found and nothing is saved.
                var config = context.Configurations
                    .Where(item => item.Configid.Equals((int)oldItem.ConfigId) && item.Name.Equals(oldItem.Name) && item.Value.Equals(oldItem.Value) && item.Datatype.Equals(oldItem.Datatype))
                    .ApplyWorkstationFilter(oldItem.Workstation)
                    .FirstOrDefault();

                if (config == null)
                {
                    return;
                }

                config.Name = newItem.Name;
                config.Value = newItem.Value;
                config.Datatype = newItem.Datatype;
                // A null Workstation on the new item throws here before anything is saved.
                config.Workstation = newItem.Workstation.ToLower();

                context.SaveChanges();
            }
        }

        public static void Delete(string workstation)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Removes every configuration row of that workstation, whatever its name; the
                // query is enumerated by RemoveRange.
                var result = context.Configurations
                    .ApplyWorkstationFilter(workstation);

                context.RemoveRange(result);
                context.SaveChanges();
            }
        }

        public static void DeleteById(long id)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // An id with no row removes nothing, and SaveChanges then has nothing to write.
                context.RemoveRange(context.Configurations.Where(p => p.Configid == id));
                context.SaveChanges();
            }
        }

        #endregion
    }
}
