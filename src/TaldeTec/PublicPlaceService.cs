/*
 * Caches the full list of public places from the REST backend and answers lookups by id and by
 * type from that list. The list is loaded on the first successful request and has no reload path.
 * Per-type lists are filtered from it once and kept in a dictionary. Setup stores the instance in
 * the static Instance field for static callers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.Networking;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PublicPlaceService : SystemService
    {
        
        public static PublicPlaceService Instance;
        [Inject]
        public RestService RestService{get;set;}

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// Null until the first successful fetch; a failed fetch leaves it null, so the next call
        /// tries again.
        /// </summary>
        private List<PublicPlaceDto> PublicPlaceDtos;

        /// <summary>
        /// Holds filtered results for each type, built lazily by GetPublicPlacesByType.
        /// </summary>
        private readonly Dictionary<PublicPlaceType, List<PublicPlaceDto>> publicPlaceMap =
            new Dictionary<PublicPlaceType, List<PublicPlaceDto>>();


        public async Task<List<PublicPlaceDto>> GetPublicPlaces()
        {
            if (PublicPlaceDtos == null)
            {
                var restResult = await RestService.HttpGet<List<PublicPlaceDto>>("/place/get-public-places");
                if (restResult.status)
                {
                    PublicPlaceDtos = restResult.data;
                }
            }

            return PublicPlaceDtos;
        }

        /// <summary>
        /// A linear scan of the cached list that returns the first match, or null when the list
        /// cannot be loaded or has no match.
        /// </summary>
        public async Task<PublicPlaceDto> GetPublicPlacesById(int id)
        {
            if (PublicPlaceDtos == null)
            {
                await GetPublicPlaces();
            }

            if (PublicPlaceDtos == null)
                return null;
            for (int i = 0; i < PublicPlaceDtos.Count; i++)
            {
                if (PublicPlaceDtos[i].id == id)
                {
                    return PublicPlaceDtos[i];
                }
            }

            return null;
        }

        public async Task<PublicPlaceType> GetPublicPlaceTypeByPlaceId(int placeId)
        {
            var dto = await GetPublicPlacesById(placeId);
            // A missing place maps to the type value 0.
            return (PublicPlaceType) (dto == null ? 0 : dto.type);
        }


        public async Task<List<PublicPlaceDto>> GetPublicPlacesByType(int type)
        {
            if (PublicPlaceDtos == null)
            {
                await GetPublicPlaces();
            }

            var ppType = (PublicPlaceType) type;
            // Each type is filtered once and then reused. A type with no matching places caches an
            // empty list, which is returned on every later call.
            if (!publicPlaceMap.ContainsKey(ppType))
            {
                var places = new List<PublicPlaceDto>();
                for (int i = 0; i < PublicPlaceDtos.Count; i++)
                {
                    // The comparison uses the raw int, so the type passed in must use the same
                    // numbering as the DTO's type field.
                    if (PublicPlaceDtos[i].type == type)
                    {
                        places.Add(PublicPlaceDtos[i]);
                    }
                }
                publicPlaceMap.Add(ppType, places);
            }

            return publicPlaceMap[ppType];

        }
        
    }
}
