// Project namespaces that using-directives name and that hold nothing the code needs.
namespace QuameDor.My { }
namespace QuameDor.EAS { }
namespace QuameDor.Common { }
namespace QuameDor.Classes { }
namespace QuameDor.libs { }
