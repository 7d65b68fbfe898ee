/*
 * Registers AutoMapper maps for five entity types in both directions: entity to response for
 * reads, and request to entity for writes. The services' IMapper resolves every conversion from
 * these maps, so AutoMapper throws at map time for a type pair that is not listed here.
 */
using AutoMapper;
using renmeria.DLL.Entities;
using renmeria.DLL.Models.API;
using renmeria.DLL.Models.API.Contract;

namespace renmeria.BLL.Mapper
{
    public class MapperProfile : Profile
    {
        public MapperProfile()
        {
            // The request and response types derive from the entity and add no members, so each
            // map copies the same set of properties by name.
            CreateMap<ContractRequirement, ContractRequirementResponse>();
            CreateMap<ContractRequirementRequest, ContractRequirement>();
            CreateMap<Column, ColumnResponse>();
            CreateMap<ColumnRequest, Column>();
            CreateMap<SelectOption, SelectOptionResponse>();
            CreateMap<SelectOptionRequest, SelectOption>();
            CreateMap<Role, RoleResponse>();
            CreateMap<RoleRequest, Role>();
            CreateMap<UserRole, UserRoleResponse>();
            CreateMap<UserRoleRequest, UserRole>();
        }
    }
}
