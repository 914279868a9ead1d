/*
 * Named integer codes for accounts, payments, courses, events, contracts, lockers, listings and
 * notices. Each member has an explicit value, so casting to or from int maps through exactly these
 * numbers, and renumbering a member changes what any stored integer means.
 */
namespace rental {
    /// <summary>
    /// Starts at 1, so default(ChartOfAccountKind), as in an unset field, holds 0, which matches no
    /// member.
    /// </summary>
    public enum ChartOfAccountKind {
        Asset = 1,
        Liability = 2,
        Equity = 3,
        Income = 4,
        Expense = 5
    }
    public enum GLKind {
        Standard = 0
    }


    public enum ProductPercentType {
        TotalAmount = 0,//总价
        AllMonthAmount = 1,//租期
        OneMonthAmount = 2,//一个月
    }


    /// <summary>
    /// Daily 1, Monthly 2 and Yearly 3 match EventGenerateType, which adds None 0 and Weekly 4.
    /// </summary>
    public enum PaidType {
        Daily = 1,
        Monthly = 2,
        Yearly = 3
    }



    public enum CourseCalculateType {
        Class = 1,
        Hour = 2
    }

    public enum CourseBookMethod {
        Shop = 1 ,
        Web = 2
    }
  

    public enum ExpenseType {
        Normal = 1,
        Maintenance = 2
    }

    public enum EventGenerateType {
        /// <summary>
        /// None is 0, so an unset EventGenerateType field reads as None.
        /// </summary>
        None = 0,
        Daily = 1,
        Monthly = 2,
        Yearly = 3,
        Weekly = 4
    }

    public enum EventType {
        Flat = 1,
        Car = 2
    }

    public enum ExpiryType {
        Unrent = 0,
        Rent = 1,
        Expiry = 2
    }
    public enum ContractExpenseType {
        Rent =1 ,
        Deposit = 2
    }

    public enum LockerStatus {
        Available = 1,
        Occupied = 2,
        Lend = 3
    }


    /// <summary>
    /// Values run 1 to 11 without gaps; the trailing comma after the last member is legal C#.
    /// </summary>
    public enum ListingType {
        Area = 1,
        SalesType = 2,
        Deparment = 3,
        PayMethod = 4,
        Bank = 5,
        CustomerType = 6,
        ContractSource = 7,
        ProductType = 8,
        ClassLocation = 9,
        CustomerEventType = 10,
        CustomerEventStatus = 11,

    }

    public enum COAPaymentType {
        Mortgage = 0,
        MortgageInterest = 1,
        Land = 2,
        Rate = 3,
        Fee = 4,
        Insurance = 5,
        Water = 6,
        Electric = 7
    }

    public enum AccountType {
        Expense = 1,
        Deposit = 2,
        Rental = 3,
        Management = 4,
        Maintenance = 5
    }

    public enum ScheduleType {
        /// <summary>
        /// Normal is 0 and so is the default for a new ScheduleType field.
        /// </summary>
        Normal = 0,
        CustomDate = 1   
    }

    public enum NoticeType {
        Telephone = 1,
        SMS = 2,
        Whatsapp = 3
    }

    public enum NoticeDocumentType {
        General = 0,
        Invoice = 1,
        Advance = 2

    }
}
