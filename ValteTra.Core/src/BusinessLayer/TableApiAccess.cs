/*
 * Creates, lists, looks up and deletes API access records, and each method opens and disposes its
 * own database context. Add generates the API key itself and returns it, because the caller has no
 * other way to learn it. Lookups copy entity fields into ApiDto objects, so the returned data does
 * not depend on the disposed context.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Messenger.NetCore.Database;
using Messenger.NetCore.Database.Entities;

#endregion

namespace ValteTra.Core.BusinessLayer
{
    public static class TableApiAccess
    {
        #region Methods

        public static string Add(string username, string password, string showinboundlist)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                var apiAccess = new ApiAccess();
                {
                    // Guid.ToString() gives 36 characters with four dashes; removing them and
                    // lowercasing leaves a 32-character hex key.
                    apiAccess.Apikey = Guid.NewGuid().ToString().Replace("-","").ToLowerInvariant();
                    apiAccess.Username = username;
                    apiAccess.Password = password;
                    apiAccess.Showinboundlist = showinboundlist;
                }

                context.Add(apiAccess);
                context.SaveChanges();
                return apiAccess.Apikey;
            }
        }

        /// <summary>
        /// Only Aaid of the given DTO is used to find the row.
        /// </summary>
        public static void Delete(ApiDto apiDto)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                var result = context.ApiAccesses.FirstOrDefault(api => api.Aaid == apiDto.Aaid);

                // An id with no matching record is ignored without error.
                if (result == null)
                {
                    return;
                }

                context.Remove(result);
                context.SaveChanges();
            }
        }

        public static IEnumerable<ApiDto> SelectAll()
        {
            List<ApiDto> results;

            using (var context = DbFluentModelFactory.Create())
            {
                // ToList runs the query while the context is still open; returning the lazy query
                // would fail once the context is disposed.
                results = context.ApiAccesses.Select(item => new ApiDto
                {
                    Aaid = item.Aaid, 
                    Password = item.Password,
                    Showinboundlist = item.Showinboundlist,
                    Apikey = item.Apikey,
                    Username = item.Username
                })
                    .ToList();
            }


            return results;
        }


        public static ApiDto SelectByUsernameAndPassword(string username, string password)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Both username and password must equal the stored values; the method returns null
                // when no record matches.
                var result = context.ApiAccesses.FirstOrDefault(x => x.Username == username && x.Password == password);
                if (result != null)
                {
                    return new ApiDto()
                    {
                        Aaid = result.Aaid,
                        Password = result.Password,
                        Username = result.Username,
                        Showinboundlist = result.Showinboundlist,
                        Apikey = result.Apikey
                    };
                }
            }

            return null;
        }



        #endregion
    }
}
