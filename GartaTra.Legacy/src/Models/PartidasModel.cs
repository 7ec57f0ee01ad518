/*
 * Converts pawn records between three shapes: a service PartidaResponse, the bindable
 * PartidasModel, and the flat PatidaPersistence storage form with its row types.
 * PartidasModelAdapter.GetItems builds models from the response, keeping one per folio and
 * appending a CertificadoNoExhibicion operation, while the two persistence constructors copy
 * fields in each direction. Each PartidasModel owns lists of Movement and Operation objects, and
 * Operation raises events whenever its amount or checked state is assigned. Conversion errors are
 * passed to the Firebase crash reporter resolved from the MAUI DependencyService instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Legacy.Enums;
using GartaTra.Legacy.Services.Models;
using GartaTra.Legacy.Extensions;
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models
{
    /// <summary>
    /// Bindable state for one partida, identified by Folio. Properties with backing fields are
    /// assigned through the base SetProperty; the auto-properties are plain storage with no such
    /// call.
    /// </summary>
    public class PartidasModel : BindableObject
    {
        private bool _isOperationsLoaded;
        private bool _showOperations;
        private Operation _selectedOperation;
        private bool _isSelected;
        private bool _isLoadedOperations;
        private string _customDescription;
        private List<Operation> _availableOperations;
        private decimal _amountOperations;
        private List<Operation> _operations;
        private bool _outPaymentLimit;

        public bool IsOperationsLoaded
        {
            get => _isOperationsLoaded;
            set => SetProperty(ref _isOperationsLoaded, value);
        }

        public bool ShowOperations
        {
            get => _showOperations;
            set => SetProperty(ref _showOperations, value);
        }

        /// <summary>
        /// Starts as an empty list so even a parameterless instance can be enumerated, which the
        /// PatidaPersistence constructor relies on.
        /// </summary>
        public List<Movement> Movements { get; set; } = new List<Movement>();

        /// <summary>
        /// Leaves AvailableOperations, Operations, Balances and Excess null; GetItems fills them
        /// through its object initializer.
        /// </summary>
        public PartidasModel()
        {

        }

        /// <summary>
        /// Rebuilds a model from storage. Balances is reset to 1 and 1 instead of being read from
        /// model.Balances, and Excess is always created, with all members null when model.Excess is
        /// null.
        /// </summary>
        public PartidasModel(PatidaPersistence model)
        {
            try
            {
                Guid = model.Guid;
                Folio = model.Folio;
                Description = model.Description;
                BranchOffice = model.BranchOffice;
                Branch = model.Branch;
                SubBranch = model.SubBranch;
                PawnAmount = model.PawnAmount;
                MontoAvaluo = model.MontoAvaluo;
                ContractType = model.ContractType;
                Contract = model.Contract;
                InDate = model.InDate;
                DueDate = model.DueDate;
                IsOperable = model.IsOperable;
                ToSellDate = model.ToSellDate;
                ConditionScore = model.ConditionScore;
                // The cast accepts any stored int, including numbers BalanceType does not define.
                Type = (BalanceType)model.Type;

                AvailableOperations = new List<Operation>();
                Operations = new List<Operation>();
                Movements = new List<Movement>();
                Balances = new Balance
                {
                    UnpawnAmount = 1,
                    EndorsementAmount = 1
                };
                Excess = new Excess
                {
                    EndSaleDate = model.Excess?.EndSaleDate,
                    StartDate = model.Excess?.StartDate,
                    SaleDate = model.Excess?.SaleDate,
                    ExcessAmount = model.Excess?.ExcessAmount,
                    SaleAmount = model.Excess?.SaleAmount
                };

                // A null Movements list, or a null model, throws here or above and lands in the
                // catch, leaving the object partly filled.
                foreach (MovementPersistence movement in model.Movements)
                {
                    // MovementPersistence has no EstadoPrenda, so restored movements leave it
                    // null.
                    Movements.Add(new Movement
                    {

                        OperationDate = movement.OperationDate,
                        OperationType = movement.OperationType,
                        BranchOffice = movement.BranchOffice,
                        Amount = movement.Amount,
                        IdOperation = movement.IdOperation,
                        MovementType = movement.MovementType
                    });
                }

                foreach (OperationAvialablePersistence operation in model.AvailableOperations)
                {
                    // Setting Type also sets OperationLabel. IsCNE, MaxAmount and IsChecked are
                    // not stored, so they return at their defaults, with IsVisible true.
                    AvailableOperations.Add(new Operation
                    {
                        Folio = operation.Folio,
                        TypeId = operation.TypeId,
                        Type = operation.Type,
                        Name = operation.OperationName,
                        Amount = operation.Amount,
                        IsLoaded = operation.IsLoaded,
                        IsLastOperation = operation.IsLastOperation
                    });
                }

                foreach (OperationPersistence operation in model.Operations)
                {
                    // Operation rows keep no IsLoaded, so it comes back false here.
                    Operations.Add(new Operation
                    {
                        Folio = operation.Folio,
                        Type = operation.Type,
                        Name = operation.OperationName,
                        Amount = operation.Amount,
                        TypeId = operation.TypeId,
                        IsLastOperation = operation.IsLastOperation
                    });
                }

            }
            catch (Exception ex)
            {
                // Reported rather than rethrown, so a failed conversion still yields an object
                // that may be only partly filled.
                var firebaseCrashReporting = Microsoft.Maui.Controls.DependencyService.Get<IFirebaseCrashReporting>();
                firebaseCrashReporting.Report(ex);
            }
        }

        public Operation SelectedOperation
        {
            get => _selectedOperation;
            set => SetProperty(ref _selectedOperation, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public bool IsLoadedOperations
        {
            get => _isLoadedOperations;
            set => SetProperty(ref _isLoadedOperations, value);
        }

        public BalanceType Type { get; set; }

        /// <summary>
        /// Recomputed on each read from the current clock. TimeSpan.Days truncates toward zero, so
        /// 5 days 23 hours counts as 5 and gives Red, 10 days gives Yellow and 16 days gives Green;
        /// past or DateTime.MinValue due dates give negative days and Red.
        /// </summary>
        public ExpireColorCode ExpireColor
        {
            get
            {
                var daysToDue = (DueDate - DateTime.Now).Days;
                if (daysToDue <= 5) return ExpireColorCode.Red;
                else if (daysToDue > 5 && daysToDue <= 15) return ExpireColorCode.Yellow;

                return ExpireColorCode.Green;
            }
        }

        public string Folio { get; set; }

        public string Description { get; set; }

        public string CustomDescription
        {
            get => _customDescription;
            set => SetProperty(ref _customDescription, value);
        }

        public string BranchOffice { get; set; }

        public string Branch { get; set; }

        public string SubBranch { get; set; }

        public string ContractType { get; set; }

        /// <summary>
        /// Only a case-insensitive match of "clasico" is replaced by the accented "Clásico"; null,
        /// empty and other values are returned unchanged.
        /// </summary>
        public string ContractTypeFix => !string.IsNullOrEmpty(ContractType) && ContractType.ToLower().Equals("clasico") ? "Clásico" : ContractType;

        public int Contract { get; set; }

        /// <summary>
        /// Stored as double, unlike the decimal amounts on operations and balances.
        /// </summary>
        public double PawnAmount { get; set; }
        public double MontoAvaluo { get; set; }

        public DateTime InDate { get; set; }

        public DateTime DueDate { get; set; }

        public DateTime ToSellDate { get; set; }

        public string ConditionScore { get; set; }

        public bool IsOperable { get; set; }

        /// <summary>
        /// Both conversions set both amounts to 1, not to service balances.
        /// </summary>
        public Balance Balances { get; set; }

        public List<Operation> AvailableOperations
        {
            get => _availableOperations;
            set => SetProperty(ref _availableOperations, value);
        }

        public decimal AmountOperations
        {
            get => _amountOperations;
            set => SetProperty(ref _amountOperations, value);
        }

        public List<Operation> Operations
        {
            get => _operations;
            set => SetProperty(ref _operations, value);
        }

        public Excess Excess { get; set; }

        /// <summary>
        /// GetItems sets this flag and the next two to true for every non-null partida.
        /// </summary>
        public bool IsUnpawnAmountLoaded { get; set; }

        public bool IsEndorsementAmountLoaded { get; set; }

        public bool IsLoading { get; set; }

        /// <summary>
        /// Carried through both persistence constructors; GetItems does not assign it.
        /// </summary>
        public string Guid { get; set; }

        public bool OutPaymentLimit
        {
            get => _outPaymentLimit;
            set => SetProperty(ref _outPaymentLimit, value);
        }

    }

    /// <summary>
    /// Treats two partidas as equal when their Folio strings match ordinally, including two null
    /// folios, so a Distinct call or a HashSet given this comparer keeps one item per folio.
    /// </summary>
    public class PartidasModelComparer : IEqualityComparer<PartidasModel>
    {
        public bool Equals(PartidasModel x, PartidasModel y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x is null || y is null) return false;
            return x.Folio == y.Folio;
        }

        /// <summary>
        /// Equal folios always give equal hashes, as Equals requires, and a null model hashes to 0.
        /// </summary>
        public int GetHashCode(PartidasModel obj)
        {
            if (obj is null) return 0;
            var hashPartidaId = obj.Folio == null ? 0 : obj.Folio.GetHashCode();
            var hashFolio = obj.Folio == null ? 0 : obj.Folio.GetHashCode();
            return hashPartidaId ^ hashFolio;
        }
    }

    public class Balance
    {
        public decimal UnpawnAmount
        {
            get; set;
        }
        public decimal EndorsementAmount
        {
            get; set;
        }
    }

    /// <summary>
    /// All members are nullable so a partida without Demasia data can still carry an Excess.
    /// </summary>
    public class Excess
    {
        public DateTime? EndSaleDate { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? SaleDate { get; set; }
        public decimal? ExcessAmount { get; set; }
        public decimal? SaleAmount { get; set; }
    }

    public class Movement
    {
        public DateTime OperationDate { get; set; }

        public string OperationType { get; set; }

        public int? BranchOffice { get; set; }

        public decimal? Amount { get; set; }

        public int? IdOperation { get; set; }

        public string MovementType { get; set; }

        /// <summary>
        /// Uses the enum description when IdOperation is set, nonzero and a defined
        /// PaymentTransaction value; an unknown or null id falls back to the raw OperationType
        /// text.
        /// </summary>
        public string OperationDescription => IdOperation != null && Enum.IsDefined(typeof(PaymentTransaction), IdOperation.Value) && IdOperation != 0 ? ((PaymentTransaction)IdOperation.Value).GetDescription() : OperationType;

        public string EstadoPrenda { get; set; }
    }

    /// <summary>
    /// One payable operation on a partida. IsCheckedChanged and IsTextChanged fire after every
    /// assignment of IsChecked and Amount, even when the value is unchanged, because the invocation
    /// does not depend on SetProperty's result.
    /// </summary>
    public class Operation : BindableObject
    {
        public event EventHandler<EventArgs> IsCheckedChanged;

        public event EventHandler<EventArgs> IsTextChanged;

        public string Folio { get; set; }

        private string _Type;
        /// <summary>
        /// Also writes OperationLabel, so the label follows the type.
        /// </summary>
        public string Type
        {
            get => _Type;
            set
            {
                SetProperty(ref _Type, value);
                OperationLabel = value;
            }
        }
        public int TypeId { get; set; }

        public string Name { get; set; }

        private decimal _amount;

        public decimal Amount
        {
            get => _amount;
            set
            {
                SetProperty(ref _amount, value);
                // Fired after the value is stored, so handlers read the new Amount; during object
                // initializers no handler is attached yet.
                IsTextChanged?.Invoke(this, new EventArgs());

            }
        }

        public bool IsValidAmmount { get; set; }

        private bool _isChecked;

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                SetProperty(ref _isChecked, value);
                IsCheckedChanged?.Invoke(this, new EventArgs());
            }
        }

        private bool _IsLastOperation;

        public bool IsLastOperation
        {
            get => _IsLastOperation;
            set => SetProperty(ref _IsLastOperation, value);
        }

        private string _OperationLabel;

        /// <summary>
        /// Reads as "Pagar " plus the lowercased stored text, so a Type of "Abono" reads "Pagar
        /// abono" and the empty Type of the CertificadoNoExhibicion entry reads "Pagar ".
        /// </summary>
        public string OperationLabel
        {
            get => "Pagar " + _OperationLabel.ToLower();
            set => SetProperty(ref _OperationLabel, value);
        }
        /// <summary>
        /// True only when TypeId equals the numeric value of PaymentTransaction.Payment.
        /// </summary>
        public bool IsAmountPayment => TypeId.Equals((int)PaymentTransaction.Payment);

        private decimal _maxAmount;
        /// <summary>
        /// Ignored by Newtonsoft, so serialized operations never carry it.
        /// </summary>
        [JsonIgnore]
        public decimal MaxAmount
        {
            get => _maxAmount;
            set => SetProperty(ref _maxAmount, value);
        }

        public bool IsLoaded { get; set; }
        public bool IsCNE
        {
            get => _IsCNE;
            set => SetProperty(ref _IsCNE, value);
        }

        bool _IsVisible = true;
        public bool IsVisible
        {
            get => _IsVisible;
            set => SetProperty(ref _IsVisible, value);
        }

        int _DiasAdicionalesCNE;
        public int DiasAdicionalesCNE
        {
            get => _DiasAdicionalesCNE;
            set => SetProperty(ref _DiasAdicionalesCNE, value);
        }
        private bool _IsCNE;
    }


    public class AvailableOperation
    {
        public string Folio { get; set; }

        public string Name { get; set; }

        public bool IsAplicable { get; set; }

        public string Info { get; set; }

        public bool VisibleAmount { get; set; }
    }

    public static class PartidasModelAdapter
    {
        /// <summary>
        /// Builds one model per distinct folio, in response order. It returns null, not an empty
        /// list, when the response, its Partidas or the Partida array is null, but an empty list
        /// when an exception is caught, so callers must handle both.
        /// </summary>
        public static List<PartidasModel> GetItems(PartidaResponse partidas)
        {
            try
            {
                List<PartidasModel> partidasModels = null;

                if (partidas is { Partidas: not null, Partidas.Partida: not null })
                {
                    partidasModels = new List<PartidasModel>();

                    foreach (Partida partida in partidas.Partidas.Partida)
                    {
                        // Reads partida.Prenda null-safely, like the reads below.
                        var existPartida = partidasModels.Any(q => q.Folio == partida?.Prenda?.Folio);

                        // Linear scan over the models built so far: a second entry with an already
                        // seen folio is skipped with all its movements and operations, and among
                        // null entries only the first produces a model.
                        if (!existPartida)
                        {
                            // Missing values fall back to 0, false, an empty string or
                            // DateTime.MinValue, and a MinValue DueDate makes ExpireColor Red.
                            // BranchOffice uses interpolation, so a null Sucursal becomes an empty
                            // string. Type is not set and keeps the zero value of BalanceType.
                            PartidasModel model = new PartidasModel
                            {
                                Folio = partida?.Prenda?.Folio,
                                Description = partida?.Prenda?.Descripcion,
                                BranchOffice = $"{partida?.Prenda?.Sucursal}",
                                Branch = partida?.Prenda?.Ramo,
                                SubBranch = partida?.Prenda?.SubRamo,
                                PawnAmount = partida?.Prenda?.MontoPrestamo ?? 0,
                                MontoAvaluo = partida?.Prenda?.MontoAvaluo ?? 0,
                                ContractType = partida?.Prenda?.TipoContrato,
                                Contract = partida?.Condiciones?.Contrato ?? 0,
                                InDate = partida?.Condiciones?.FechaIngreso ?? DateTime.MinValue,
                                DueDate = partida?.Condiciones?.FechaLimitePago ?? DateTime.MinValue,
                                IsOperable = partida?.Prenda?.Operable ?? false,
                                ToSellDate = partida?.Condiciones?.FechaComercializacion ?? DateTime.MinValue,
                                ConditionScore = partida?.Condiciones?.TipoSemaforo ?? "",
                                AvailableOperations = new List<Operation>(),
                                Operations = new List<Operation>(),
                                Movements = new List<Movement>(),
                                Balances = new Balance
                                {
                                    UnpawnAmount = 1,
                                    EndorsementAmount = 1
                                }
                            };

                            // Excess stays null when there is no Demasia, unlike the persistence
                            // constructor, which always creates one.
                            if (partida != null)
                            {
                                if (partida.Demasia != null)
                                {
                                    model.Excess = new Excess
                                    {
                                        EndSaleDate = partida.Demasia?.FechaFinVenta,
                                        StartDate = partida.Demasia?.FechaInicioVigencia,
                                        SaleDate = partida.Demasia?.FechaVenta,
                                        ExcessAmount = partida.Demasia?.ImporteDemasia,
                                        SaleAmount = partida.Demasia?.ImporteVenta,
                                    };
                                }
                                // These flags are set only for a non-null partida; a null entry
                                // leaves them false.
                                model.IsEndorsementAmountLoaded = true;
                                model.IsUnpawnAmountLoaded = true;
                                model.IsLoading = true;

                            }

                            // A null Sucursal is stored as 0, and EstadoPrenda is filled only on
                            // this path, not by the persistence constructor.
                            if (partida?.Movimientos?.Movimiento is not null)
                            {
                                foreach (var movimiento in partida.Movimientos.Movimiento)
                                {
                                    model.Movements.Add(new Movement
                                    {
                                        OperationDate = movimiento.TimestampOperacion,
                                        OperationType = movimiento.Operacion,
                                        BranchOffice = movimiento.Sucursal ?? 0,
                                        Amount = movimiento.Monto,
                                        IdOperation = movimiento.IdOperacion,
                                        MovementType = movimiento.Tipo,
                                        EstadoPrenda = movimiento.EstadoPrenda
                                    });
                                }
                            }

                            // Only operations flagged Aplicable are kept. Each becomes two
                            // separate Operation objects, a named one in AvailableOperations and
                            // an unnamed one in Operations, sharing Folio, Type and TypeId.
                            if (partida?.OperacionesDisponibles?.OperacionDisponible != null)
                            {

                                foreach (var operacion in partida.OperacionesDisponibles.OperacionDisponible.Where(q => q.Aplicable))
                                {
                                    model.AvailableOperations.Add(new Operation
                                    {
                                        Folio = model.Folio,
                                        Name = operacion.NombreOperacion,
                                        TypeId = operacion.IdOperacion,
                                        Type = operacion.NombreOperacion
                                    });

                                    model.Operations.Add(new Operation
                                    {
                                        Folio = model.Folio,
                                        Type = operacion.NombreOperacion,
                                        TypeId = operacion.IdOperacion
                                    });
                                }

                                //Adding it a manually
                                model.AvailableOperations.Add(new Operation
                                {
                                    Folio = model.Folio,
                                    Type = string.Empty,
                                    Name = string.Empty,
                                    TypeId = (int)PaymentTransaction.CertificadoNoExhibicion,
                                    IsCNE = false,
                                    IsLoaded = true
                                });
                                // The CertificadoNoExhibicion entry is appended to both lists
                                // whenever the OperacionDisponible array exists, even when nothing
                                // in it is Aplicable; it is marked IsLoaded and has IsCNE false.
                                model.Operations.Add(new Operation
                                {
                                    Folio = model.Folio,
                                    TypeId = (int)PaymentTransaction.CertificadoNoExhibicion,
                                    IsCNE = false,
                                    Type = string.Empty,
                                    IsLoaded = true
                                });
                            }

                            // When the operations array exists, the flagged last entry is always
                            // the CertificadoNoExhibicion one, e.g. two applicable operations give
                            // three entries with the third flagged. The last entry of Operations
                            // is not flagged.
                            if (model.AvailableOperations.Any())
                            {
                                model.AvailableOperations.Last().IsLastOperation = true;
                            }

                            partidasModels.Add(model);
                        }

                    }
                }

                return partidasModels;
            }
            catch (Exception ex)
            {
                // Models built before the failure are discarded, and an empty list is returned
                // after reporting.
                var firebaseCrashReporting = Microsoft.Maui.Controls.DependencyService.Get<IFirebaseCrashReporting>();
                firebaseCrashReporting.Report(ex);
                return new List<PartidasModel>();
            }
        }

    }

    /// <summary>
    /// Flat storage form of a partida, with child rows in plain lists and BalanceType kept as an
    /// int in Type.
    /// </summary>
    public class PatidaPersistence
    {
        public PatidaPersistence()
        {

        }

        /// <summary>
        /// Copies a model into storage form. Balances is written as 1 and 1 and Excess is always
        /// created, each with PatidaId set to the folio. Selection and display flags,
        /// CustomDescription, AmountOperations and OutPaymentLimit are not copied.
        /// </summary>
        public PatidaPersistence(PartidasModel model)
        {
            try
            {
                Guid = model.Guid;
                Folio = model.Folio;
                Description = model.Description;
                BranchOffice = model.BranchOffice;
                SubBranch = model.SubBranch;
                Branch = model.Branch;
                PawnAmount = model.PawnAmount;
                MontoAvaluo = model.MontoAvaluo;
                ContractType = model.ContractType;
                Contract = model.Contract;
                InDate = model.InDate;
                DueDate = model.DueDate;
                IsOperable = model.IsOperable;
                ToSellDate = model.ToSellDate;
                ConditionScore = model.ConditionScore;
                Type = (int)model.Type;

                AvailableOperations = new List<OperationAvialablePersistence>();
                Operations = new List<OperationPersistence>();
                Movements = new List<MovementPersistence>();
                Balances = new BalancePersistence
                {
                    PatidaId = model.Folio,
                    UnpawnAmount = 1,
                    EndorsementAmount = 1
                };
                Excess = new ExcessPersistence
                {
                    PatidaId = model.Folio,
                    EndSaleDate = model.Excess?.EndSaleDate,
                    StartDate = model.Excess?.StartDate,
                    SaleDate = model.Excess?.SaleDate,
                    ExcessAmount = model.Excess?.ExcessAmount,
                    SaleAmount = model.Excess?.SaleAmount
                };

                foreach (Movement movement in model.Movements)
                {
                    Movements.Add(new MovementPersistence
                    {
                        OperationDate = movement.OperationDate,
                        OperationType = movement.OperationType,
                        BranchOffice = movement.BranchOffice,
                        Amount = movement.Amount,
                        IdOperation = movement.IdOperation,
                        MovementType = movement.MovementType
                    });
                }

                // A null AvailableOperations or Operations list, as on a parameterless
                // PartidasModel, throws here, is reported, and leaves this object partly filled.
                foreach (Operation operation in model.AvailableOperations)
                {
                    AvailableOperations.Add(new OperationAvialablePersistence
                    {
                        Folio = operation.Folio,
                        Type = operation.Type,
                        OperationName = operation.Name,
                        Amount = operation.Amount,
                        TypeId = operation.TypeId,
                        IsLoaded = operation.IsLoaded,
                        IsLastOperation = operation.IsLastOperation
                    });
                }

                // IsLoaded is dropped for these rows because OperationPersistence has no such
                // column.
                foreach (Operation operation in model.Operations)
                {
                    Operations.Add(new OperationPersistence
                    {
                        Folio = operation.Folio,
                        Type = operation.Type,
                        OperationName = operation.Name,
                        Amount = operation.Amount,
                        TypeId = operation.TypeId,
                        IsLastOperation = operation.IsLastOperation
                    });
                }

            }
            catch (Exception ex)
            {
                // Reported rather than rethrown, so the caller still gets an object.
                var firebaseCrashReporting = Microsoft.Maui.Controls.DependencyService.Get<IFirebaseCrashReporting>();
                firebaseCrashReporting.Report(ex);
            }
        }

        public string Folio { get; set; }

        public string Description { get; set; }

        public string BranchOffice { get; set; }

        public string Branch { get; set; }

        public string SubBranch { get; set; }

        public double PawnAmount { get; set; }
        public double MontoAvaluo { get; set; }

        public string ContractType { get; set; }

        public int Contract { get; set; }

        public DateTime InDate { get; set; }

        public DateTime DueDate { get; set; }

        public DateTime ToSellDate { get; set; }

        public string ConditionScore { get; set; }

        public int Type { get; set; }

        public bool IsOperable { get; set; }

        public List<OperationAvialablePersistence> AvailableOperations { get; set; }

        public List<OperationPersistence> Operations { get; set; }

        public List<MovementPersistence> Movements { get; set; }

        public BalancePersistence Balances { get; set; }

        public ExcessPersistence Excess { get; set; }

        public string Guid { get; set; }
    }
}
