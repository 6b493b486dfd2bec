using AutoMapper;
using norlaVio.Domain;
using norlaVio.Domain.DTOs;

namespace norlaVio.Interface.AutoMapperProfile
{
    public class cysalinRptInputDataMProfile : Profile
    {
        protected override void Configure()
        {
            AutoMapper.Mapper.CreateMap<cysalinRptInputDataM, cysalinRptInputDataMDTO>();
            AutoMapper.Mapper.CreateMap<cysalinRptInputDataMDTO, cysalinRptInputDataM>();
        }
    }
}
