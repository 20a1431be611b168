/*
 * Holds one page of query results together with an optional overall count, and builds it from an
 * IQueryable. FromQueryableAsync chooses how to fetch based on take: zero gives an empty list, a
 * negative value fetches everything after skip, and a positive value fetches one page. When the
 * fetched page is shorter than requested, the total is taken as skip plus the rows fetched, so no
 * count query runs. Otherwise, and only if includeTotalCount is set, a separate count query fills
 * it in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.Middleware.V1.DTOs
{
    /// <summary>
    /// Contains a generic collection of DTOs.
    /// </summary>
    /// <param name="TotalCount">Overall amount of existing items. May be null if the information is not available.</param>
    /// <param name="Data">Collection of data of the queried objects. May be a subset of all (matching) items.</param>
    public record CollectionOf<TDto> : ICollectionOf
    {
        private readonly long? totalCount;

        private readonly ICollection<TDto> data;

        public CollectionOf(long? TotalCount, ICollection<TDto> Data)
        {
            totalCount = TotalCount;
            data       = Data;
        }

        public long? TotalCount 
        { 
            get => totalCount; 
            init => totalCount = value; 
        }

        public ICollection<TDto> Data 
        { 
            get => data;
            init => data = value; 
        }

        /// <summary>
        /// The non-generic view hands out the same collection when it already implements
        /// ICollection, and wraps it in ReadOnlyCollectionWrapper when it does not.
        /// </summary>
        ICollection ICollectionOf.Data => ( this.Data as ICollection ) ?? new ReadOnlyCollectionWrapper<TDto>( this.Data );

        internal static async Task<CollectionOf<TDto>> FromQueryableAsync( IQueryable<TDto> queryable, int skip = 0, int take = -1, bool includeTotalCount = true )
        {
            ArgumentOutOfRangeException.ThrowIfNegative( skip, nameof( skip ) );

            long? totalCount = null;
            ICollection<TDto> data;

            switch( take )
            {
                case 0:
                    data = new List<TDto>();
                    break;

                case < 0:
                    if( skip == 0 )
                    {
                        data = await queryable.SafeToListAsync();
                        totalCount = data.Count;
                    }
                    else
                    {
                        data = await queryable.Skip( skip ).SafeToListAsync();
                        // With skip above zero and no rows, the total cannot be inferred, because
                        // skip may lie past the end of the data, so the count query decides it.
                        if( data.Count > 0 )
                            totalCount = skip + data.Count;
                    }
                    break;

                default:
                    data = await queryable.Skip( skip ).Take( take ).SafeToListAsync();
                    // For example, skip 20 and take 10 returning 4 rows gives a total of 24, and
                    // skip 0 returning 0 rows gives 0, while a full page of 10 needs the count
                    // query.
                    if( data.Count < take && ( data.Count > 0 || skip == 0 ) )
                        totalCount = skip + data.Count;
                    break;
            }

            if( totalCount is null && includeTotalCount )
            {
                var totalCnt = await queryable.SafeLongCountAsync();
                totalCount = totalCnt;
            }

            return new CollectionOf<TDto>( totalCount, data );
        }
    }
}
