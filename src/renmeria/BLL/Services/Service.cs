/*
 * Generic base for the table-backed services. Each of its methods wraps a single repository call
 * with AutoMapper conversions between request, entity and response types, so subclasses only add
 * lookups specific to their table. The repository saves on every write, so callers have no
 * separate commit step.
 */
using AutoMapper;
using renmeria.DLL.Repositories;

namespace renmeria.BLL.Services
{
    public class Service<TEntity, TRequest, TResponse, TRepository> where TEntity : class where TRepository : IRepository<TEntity>
    {
        protected readonly TRepository _repository;
        protected readonly IMapper _mapper;

        public Service(TRepository repository, IMapper mapper)
        {
            _repository = repository;
            _mapper = mapper;
        }

        public async Task<List<TResponse>> GetAll() => _mapper.Map<List<TResponse>>(await _repository.GetAll());

        public Task Update(TRequest request) => _repository.Update(_mapper.Map<TEntity>(request));

        /// <summary>
        /// id is typed as object so both int and long keys reach FindAsync, and the boxed value
        /// must match the entity's key type. When no row has the id, the null entity maps to a null
        /// response.
        /// </summary>
        protected async Task<TResponse> Get(object id) => _mapper.Map<TResponse>(await _repository.GetById(id));

        /// <summary>
        /// Returns the entity rather than a response so callers can read the Id that the database
        /// generated.
        /// </summary>
        protected Task<TEntity> Insert(TRequest request) => _repository.Add(_mapper.Map<TEntity>(request));
    }
}
