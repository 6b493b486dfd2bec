/*
 * Registers two-way AutoMapper mappings between cysalinRptInputDataM and its DTO when this profile
 * is configured.
 */
using AutoMapper;
using norlaVio.Domain;
using norlaVio.Domain.DTOs;

namespace norlaVio.Interface.AutoMapperProfile
{
    public class cysalinRptInputDataMProfile : Profile
    {
        protected override void Configure()
        {
            Mapper.CreateMap<cysalinRptInputDataM, cysalinRptInputDataMDTO>();
            // The reverse map turns DTOs back into domain objects.
            Mapper.CreateMap<cysalinRptInputDataMDTO, cysalinRptInputDataM>();
        }
    }
}
