CREATE TABLE cysalinRptInputDataM
(
    cysalinYear int NOT NULL,
    cysalinApplyNo int NOT NULL,
    cysalinApplySeq int NOT NULL,
    cysalinDecideNo int NOT NULL,
    cysalinDecideSeq int NOT NULL,
    cysalinOtherNumTot decimal(18, 2) NULL,
    cysalinSelfNum decimal(18, 2) NULL,
    cysalinPeriodStart datetime NULL,
    cysalinPeriodEnd datetime NULL,
    cysalinExpFinishDate datetime NULL,
    cysalinRealFinishDate datetime NULL,
    cysalinStartDate datetime NULL,
    cysalinEndDate datetime NULL,
    CONSTRAINT PK_cysalinRptInputDataM PRIMARY KEY (cysalinYear, cysalinApplyNo, cysalinApplySeq, cysalinDecideNo, cysalinDecideSeq)
);
